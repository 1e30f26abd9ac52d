/*
 * Runs a color-by-number page on a single sprite. At start it loads the player's saved PNG for the
 * current level into the paintable sprite. It then scans the reference colored image to build a
 * numbered palette, a record for every non-white pixel and one number marker per still-white
 * pixel. Choosing a palette button turns the still-white regions of that number grey; pressing a
 * grey region fills it with the button's tint and saves the PNG, and releasing hides markers,
 * flags pixels as painted and disables the buttons of finished colors. Every method shares the
 * palette, the twenty per-color pixel lists, Data_list and the PlayerPrefs keys btn_press and
 * p_color, so Read_Sprite must finish before any button or press is handled. Back_button removes
 * the grey, saves and loads scene 0, while the last methods poll the hint button, aim the camera
 * at an unpainted pixel and share a screenshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Component on the paintable sprite itself. OnMouseDown and OnMouseUp only fire because the object
/// carries a collider, and Start also needs a SpriteRenderer and a BoxCollider2D here. The object
/// is the parent of every number marker it spawns, and Check_Progress_OnMouseUp finds those markers
/// again by walking this transform's children. Public fields serve both as Inspector slots for
/// prefabs, sprites and buttons and as scratch state passed between methods.
/// </summary>
public class Read_and_Write : MonoBehaviour
{

    /// <summary>
    /// Palette in order of first appearance during the scan. The color at index i has number i + 1,
    /// which is the z stored in numb and Data_list and which selects btn[i].
    /// </summary>
    public List<Color> colors;//Store Colors 

    /// <summary>
    /// 1-based number of the color most recently assigned in Read_Sprite. For a new palette entry
    /// it equals colors.Count, and for a match it is the matched index plus one. It stays 0 until
    /// the first non-white pixel.
    /// </summary>
    public int colorNumber = 0;

    /// <summary>
    /// white_img is the sprite the player paints. Fills write into its texture and every save
    /// encodes that texture to PNG. When no saved PNG exists, Start keeps the Inspector's sprite,
    /// whose texture must then be readable for GetPixel to work.
    /// </summary>
    public Sprite sp, white_img;

    /// <summary>
    /// Palette buttons, one per color number: btn[i] stands for color number i + 1. Read_Sprite
    /// tints it and shows it, and it is made non-interactable with sprite_btn once its color is
    /// fully painted. The array needs at least one entry per palette color, or the tinting index
    /// runs past its end.
    /// </summary>
    public Button[] btn;


    /// <summary>
    /// One entry per non-white pixel of the reference image as (x, y, color number), stored as
    /// floats and read back with FloorToInt. Entries come in scan order: x ascending, then y
    /// ascending within each column.
    /// </summary>
    public List<Vector3> numb;
    /// <summary>
    /// Press position in this object's local space, where one unit is 100 texture pixels. The field
    /// is a Vector2, so the z of the world point is dropped on assignment.
    /// </summary>
    public Vector2 mouse_pos;
    /// <summary>
    /// Tint of the last clicked palette button. OnMouseDown fills grey regions with it, so it holds
    /// nothing meaningful until Button_click has run once.
    /// </summary>
    public Color selected_btn_clr;
    /// <summary>
    /// one to twenty split numb by color number: list one holds every pixel of color 1, and so on.
    /// Each list's Count is the total pixel count of that color, which Check_Progress_OnMouseUp
    /// compares with Progess_Done to decide whether the color is finished.
    /// </summary>
    public List<Vector3> one;
    public List<Vector3> two;
    public List<Vector3> three;
    public List<Vector3> four;
    public List<Vector3> five;
    public List<Vector3> six;
    public List<Vector3> seven;
    public List<Vector3> eight;
    public List<Vector3> nine;
    public List<Vector3> ten;
    public List<Vector3> eleven;
    public List<Vector3> twelve;
    public List<Vector3> thirteen;
    public List<Vector3> fourteen;
    public List<Vector3> fifteen;
    public List<Vector3> sixteen;
    public List<Vector3> seventeen;
    public List<Vector3> eighteen;
    public List<Vector3> ninteen;
    /// <summary>
    /// Twenty lists is the ceiling. A pixel with color number 21 or more matches no case in
    /// Read_Sprite's bucketing switch, so it lands in no list and none of the fill or progress
    /// switches reach it.
    /// </summary>
    public List<Vector3> twenty;
    /// <summary>
    /// Save file of the current level, rebuilt before every write from Manager.o.levelNo; level 3,
    /// for example, becomes "3.png" under Application.persistentDataPath.
    /// </summary>
    public string path;
    /// <summary>
    /// Last PNG encoding of white_img's texture written to path.
    /// </summary>
    public byte[] bytes;
    /// <summary>
    /// Raw PNG bytes read from path in Start, used only to rebuild white_img's texture.
    /// </summary>
    public byte[] save_byte;
    /// <summary>
    /// Per-pixel state parallel to numb and in the same order: (x, y, color number, w), where w = 0
    /// means the pixel was white in white_img and still has a marker, and w = 1 means it counts as
    /// painted. Start does not clear this list; Read_Sprite only appends to it.
    /// </summary>
    public List<Vector4> Data_list;
    /// <summary>
    /// Most recent numb entry handled in Read_Sprite's second pass. The branch for the very first
    /// entry reads the white_img pixel through this field.
    /// </summary>
    public Vector3 last_index;
    /// <summary>
    /// Scratch value in Check_Progress_OnMouseUp. It first holds the bucket pixel, then is
    /// overwritten with that pixel's marker position in world space for comparison with each
    /// marker.
    /// </summary>
    public Vector3 Mouse_down_pos;
    /// <summary>
    /// Marker prefab instantiated once per white pixel. It must carry a TextMesh, whose text
    /// Read_Sprite sets to empty.
    /// </summary>
    public GameObject text_pre;
    /// <summary>
    /// Scratch world position for a new marker, built by the same transform chain that
    /// Check_Progress_OnMouseUp and HINT use, so the positions agree.
    /// </summary>
    public Vector3 position_uy;
    /// <summary>
    /// Sprite swapped onto a palette button's Image when its color is complete.
    /// </summary>
    public Sprite sprite_btn;
    /// <summary>
    /// Set in OnMouseDown only when a press actually filled a grey region, and cleared in
    /// OnMouseUp. This means a release runs the progress check only after a paint.
    /// </summary>
    public bool Colored;
    /// <summary>
    /// Pixel used by the counting loop in Check_Progress_OnMouseUp to set w = 1 on one Data_list
    /// entry. It is not reset between calls, so a release that hides no marker still sees the pixel
    /// from an earlier release.
    /// </summary>
    public Vector3 change_w;
    /// <summary>
    /// Counter reused by Read_Sprite's completion pass and by Check_Progress_OnMouseUp. Each resets
    /// it before counting: per color in the first, per call in the second.
    /// </summary>
    public int Progess_Done;

    /// <summary>
    /// Number of leading palette buttons found finished by Check_All_Image_Progrss; it is reset on
    /// each call.
    /// </summary>
    public int btn_progrss;
    /// <summary>
    /// In Read_Sprite's completion pass, the number of Data_list entries that belong to other
    /// colors than the one being checked.
    /// </summary>
    public int other_color;
    /// <summary>
    /// Hint button. hint_txt toggles it about once a second depending on whether an interstitial is
    /// loaded, and both completion checks disable it.
    /// </summary>
    public Button hint_btn;
    /// <summary>
    /// Colors found finished during Read_Sprite's completion pass. It is compared with colors.Count
    /// to detect a page that was already fully painted when loaded. It is never reset, so it only
    /// counts correctly for a single Read_Sprite call.
    /// </summary>
    public int start_check_image_progress;
    /// <summary>
    /// Order matters here. The saved PNG must replace white_img before Read_Sprite runs, because
    /// Read_Sprite reads white_img pixels to decide which pixels are still unpainted and which get
    /// markers.
    /// </summary>
    private void Start()
    {
        Home.o.Loading_panel.SetActive(false);
        // Fresh palette and lists on every Start, so Read_Sprite begins from empty buckets;
        // Data_list is left as it was.
        colors = new List<Color>();
        one = new List<Vector3>();
        two = new List<Vector3>();
        three = new List<Vector3>();
        four = new List<Vector3>();
        five = new List<Vector3>();
        six = new List<Vector3>();
        seven = new List<Vector3>();
        eight = new List<Vector3>();
        nine = new List<Vector3>();
        ten = new List<Vector3>();
        eleven = new List<Vector3>();
        twelve = new List<Vector3>();
        thirteen = new List<Vector3>();
        fourteen = new List<Vector3>();
        fifteen = new List<Vector3>();
        sixteen = new List<Vector3>();
        seventeen = new List<Vector3>();
        eighteen = new List<Vector3>();
        ninteen = new List<Vector3>();
        twenty = new List<Vector3>();
        numb = new List<Vector3>();
        // 0 means no color selected. Check_Progress_OnMouseUp, HINT and Back_button all read this
        // key, and with 0 they do nothing color-specific. p_color is not reset here, so
        // Button_click may see a value stored by an earlier scene; clear_grey then only touches
        // regions that are still grey.
        PlayerPrefs.SetInt("btn_press", 0);
        // Same per-level file name that OnMouseDown, Remove_Grey and Back_button write to, so this
        // load picks up the last saved painting.
        path = System.IO.Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
        // With no saved file, white_img keeps the sprite assigned in the Inspector, and the page
        // starts from that texture.
        if (System.IO.File.Exists(path))
        {

            save_byte = System.IO.File.ReadAllBytes(path);
            print("Image   ....  " + bytes);
            // The starting size comes from the reference image, but LoadImage resizes the texture
            // to the PNG's own dimensions. The reference and the save are expected to match,
            // because later code reads both at the same coordinates.
            Texture2D texture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGBA32, false);
            texture.LoadImage(save_byte);
            // Uploads the decoded pixels so the new sprite shows them.
            texture.Apply();
            // Sprite.Create uses 100 pixels per unit by default, and the pivot (0, 0) puts pixel
            // (0, 0) at local (0, 0). This is why local positions are multiplied by 100 to get
            // pixel coordinates, and pixel coordinates divided by 100 to get local ones.
            white_img = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0f, 0));
            transform.GetComponent<SpriteRenderer>().sprite = white_img;
        }
        else
        {
            print("Image not availiable.....");
        }

        // The BoxCollider2D is what makes OnMouseDown and OnMouseUp fire on this sprite.
        transform.GetComponent<BoxCollider2D>().autoTiling = true;


        // Reads every pixel of the reference image, so that texture must be readable. This call
        // also creates all markers and palette buttons.
        Read_Sprite(Manager.o.coloredImage);
        loading_panel.SetActive(false);

        // Shows an interstitial on every page entry, before the hint polling starts.
        AdMob.o.show_Interstitial();

        // Starts the self-restarting hint-button poll, first run after one second.
        StartCoroutine(hint_txt(1f));
    }


    private void Update()
    {

        // Only in the scene with build index 1. GetKey is true on every frame the key is held, so
        // Back_button can run on several frames before the scene change takes effect.
        if (SceneManager.GetActiveScene().buildIndex == 1)

            if (Input.GetKey(KeyCode.Escape))
            {
                Back_button();
            }
    }

    /// <summary>
    /// Two passes over the reference image. While the columns are being read, each non-white pixel
    /// is matched to a palette color or adds a new one. After the last column, the pixels are
    /// bucketed by number, each is marked painted or unpainted from white_img with a marker for the
    /// unpainted ones, and then every color is checked for already being complete. Calling it twice
    /// appends duplicates to numb, the buckets and Data_list, and spawns a second set of markers.
    /// </summary>
    public void Read_Sprite(Sprite sprite)
    {

        // Columns outer, rows inner, so numb and Data_list are ordered by x, then by y. HINT
        // relies on that order, so its target is the unpainted pixel of the selected color with
        // the smallest x.
        for (int x_axis = 0; x_axis < sprite.texture.width; x_axis++)
        { //Loop through each rows pixels and checks them against our array of colors
            {
                for (int y_axis = 0; y_axis < sprite.texture.height; y_axis++)
                {
                    // GetPixel takes integer texture coordinates with (0, 0) at the bottom-left,
                    // the same origin the marker positions use.
                    Color col = sprite.texture.GetPixel(x_axis, y_axis);

                    //firstly check that it isn't white already
                    //probably not that important
                    //but it stop colors being added 
                    //when a texture has white in it, fx the paintComplete prefab
                    float distWhite = Math.Abs((Color.white.r - col.r) * (Color.white.r - col.r) + (Color.white.g - col.g) * (Color.white.g - col.g) + (Color.white.b - col.b) * (Color.white.b - col.b));

                    // Only pixels kept here enter numb, the buckets and Data_list, so white areas
                    // of the reference never count toward progress.
                    if (distWhite > 0.08f)
                    {
                        // -1 means no palette color is close enough; otherwise it holds the index
                        // of the best match.
                        int minat = -1;
                        // Starting minimum equals the acceptance threshold, so only a weighted
                        // distance below 0.95 can match. Ties keep the earlier index because the
                        // comparison is strict.
                        float mind = 0.95f;
                        for (int i = 0; i < colors.Count; i++)
                        {
                            // Weighted squared distance with weights 2 for red, 4 for green, 3 for
                            // blue and 1 for alpha. Example: palette red (1, 0, 0, 1) against
                            // (0.8, 0.2, 0, 1) gives 2·0.04 + 4·0.04 = 0.24, a match. Against pure
                            // blue (0, 0, 1, 1) it gives 2·1 + 3·1 = 5, no match.
                            float dist = Math.Abs((colors[i].r - col.r) * (colors[i].r - col.r) * 2 + (colors[i].g - col.g) * (colors[i].g - col.g) * 4 + (colors[i].b - col.b) * (colors[i].b - col.b) * 3 + (colors[i].a - col.a) * (colors[i].a - col.a));
                            if (dist < mind)
                            {
                                mind = dist;
                                minat = i;
                            }
                        }
                        // No match, so the pixel's exact color becomes a new palette entry, and
                        // its number is the new count. The first non-white pixel always lands
                        // here, because the palette starts empty.
                        if (minat < 0)
                        {
                            colors.Add(col);
                            colorNumber = colors.Count;
                            // Tints the button for the new number. A palette longer than btn runs
                            // past the end of the array here.
                            btn[colors.Count - 1].GetComponent<Image>().color = col;
                        }
                        else
                        {
                            // Matched index i becomes number i + 1, e.g. index 0 becomes color 1.
                            colorNumber = minat + 1;
                        }
                        // Stored as floats in a Vector3. Later code recovers the integer number
                        // with FloorToInt.
                        numb.Add(new Vector3(x_axis, y_axis, colorNumber));



                    }   //only colors that are not white will be stored in the colors array
                }
            }
            // Runs once, right after the last column has been classified, so the palette is final
            // from here on. With a zero-width texture this never runs, and no buttons, buckets or
            // markers appear.
            if (x_axis == sprite.texture.width - 1)
            {
                // Shows only the buttons that have a palette color; the rest keep their scene
                // state.
                for (int i = 0; i < colors.Count; i++)
                {
                    btn[i].gameObject.SetActive(true);
                }
                for (int q = 0; q < numb.Count; q++)
                {
                    

                  

                    var d = numb[q];

                    // Files each pixel under its color number.
                    switch (Mathf.FloorToInt(d.z))
                    {
                        case 1:
                            one.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 2:
                            two.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 3:
                            three.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 4:
                            four.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 5:
                            five.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 6:
                            six.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 7:
                            seven.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 8:
                            eight.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 9:
                            nine.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 10:
                            ten.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 11:
                            eleven.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 12:
                            twelve.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 13:
                            thirteen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 14:
                            fourteen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 15:
                            fifteen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 16:
                            sixteen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 17:
                            seventeen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 18:
                            eighteen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 19:
                            ninteen.Add(new Vector3(d.x, d.y, d.z));
                            break;
                        case 20:
                            twenty.Add(new Vector3(d.x, d.y, d.z));
                            break;
                    }

                    // Both branches record the same Data_list entry and marker; the else branch
                    // handles the first entry and reads it through last_index.
                    if (q > 0)
                    {
                        // Reads the paintable texture at the same coordinates as the reference
                        // pixel, so the two images must share size and layout.
                        Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(d.x), Mathf.FloorToInt(d.y));

                        float c1_ = col_onmouse.r;
                        float c2_ = col_onmouse.g;
                        float c3_ = col_onmouse.b;
                        float c4_ = col_onmouse.a;

                        // Rounding to two decimals absorbs 8-bit quantization. A channel of 255
                        // reads as 1, and 254 reads as about 0.996, which still rounds to 1.00;
                        // 253 gives 0.99 and fails the white test.
                        double calculate_col1_ = System.Math.Round(c1_, 2);
                        double calculate_col2_ = System.Math.Round(c2_, 2);
                        double calculate_col3_ = System.Math.Round(c3_, 2);
                        double calculate_col4_ = System.Math.Round(c4_, 2);

                        // Fully white, opaque pixel in white_img means the pixel is not yet
                        // painted.
                        if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            // w = 0 is the unpainted flag. Flag_Painted later looks up exactly
                            // this value to flip it to 1.
                            Data_list.Add(new Vector4(d.x, d.y, d.z, 0));


                            // One marker per unpainted pixel, not per region.
                            GameObject myText = Instantiate(text_pre);

                            // Pixel to local units (100 per unit) at local z 10, then to world
                            // space. Example: pixel (250, 120) becomes local (2.5, 1.2, 10).
                            position_uy = new Vector3((d.x / 100f), (d.y / 100f), 10);
                            position_uy = transform.TransformPoint(position_uy);
                            // Projects to screen and back at depth 10. With an orthographic camera
                            // at z = -10 this keeps x and y and moves the point to z = 0, in front
                            // of the sprite.
                            position_uy = Camera.main.WorldToScreenPoint(new Vector3(position_uy.x, position_uy.y, 10));
                            position_uy = Camera.main.ScreenToWorldPoint(new Vector3(position_uy.x, position_uy.y, 10));


                            myText.transform.position = position_uy;
                            // Parenting is what lets Check_Progress_OnMouseUp find the marker
                            // among this transform's children. The world position set just before
                            // is kept.
                            myText.transform.SetParent(transform);

                            int texts_tag = Mathf.FloorToInt(d.z);

                            // The marker's text is cleared, so its visible role here is only as a
                            // tagged object at the pixel's position.
                            myText.transform.GetComponent<TextMesh>().text = string.Empty;

                            // The tag is the color number as text, e.g. "4", and
                            // Check_Progress_OnMouseUp parses it back with int.Parse. Unity throws
                            // when a tag is not defined, so the tags "1" to "20" must exist in the
                            // project's tag list.
                            myText.transform.tag = texts_tag.ToString();

                        }
                        else
                        {
                            // Anything other than white counts as painted, including grey left in
                            // a saved PNG.
                            Data_list.Add(new Vector4(d.x, d.y, d.z, 1));
                        }
                        // Kept for the first-entry branch; the value after the loop is the last
                        // pixel in numb.
                        last_index = d;

                    }
                    else
                    {
                        // First entry: the same white check and marker creation as the other
                        // branch, read through last_index.
                        last_index = d;
                        Color get_col = white_img.texture.GetPixel(Mathf.FloorToInt(last_index.x), Mathf.FloorToInt(last_index.y));

                        float c1 = get_col.r;
                        float c2 = get_col.g;
                        float c3 = get_col.b;
                        float c4 = get_col.a;

                        double calculate_col1 = System.Math.Round(c1, 2);
                        double calculate_col2 = System.Math.Round(c2, 2);
                        double calculate_col3 = System.Math.Round(c3, 2);
                        double calculate_col4 = System.Math.Round(c4, 2);

                        if (Mathf.Approximately((float)calculate_col1, 1) && Mathf.Approximately((float)calculate_col2, 1) && Mathf.Approximately((float)calculate_col3, 1) && Mathf.Approximately((float)calculate_col4, 1))
                        {
                            // Same record as the other branch: an unpainted pixel with its number
                            // and w = 0.
                            Data_list.Add(new Vector4(last_index.x, last_index.y, last_index.z, 0));

                            GameObject myText = Instantiate(text_pre);

                            // Uses d directly, which here equals last_index.
                            position_uy = new Vector3((d.x / 100f), (d.y / 100f), 10);
                            position_uy = transform.TransformPoint(position_uy);
                            position_uy = Camera.main.WorldToScreenPoint(new Vector3(position_uy.x, position_uy.y, 10));
                            position_uy = Camera.main.ScreenToWorldPoint(new Vector3(position_uy.x, position_uy.y, 10));


                            myText.transform.position = position_uy;
                            myText.transform.SetParent(transform);

                            int texts_tag = Mathf.FloorToInt(last_index.z);

                            myText.transform.GetComponent<TextMesh>().text = string.Empty;

                            myText.transform.tag = texts_tag.ToString();
                        }
                        else
                        {
                            // First pixel already painted in the saved image.
                            Data_list.Add(new Vector4(last_index.x, last_index.y, last_index.z, 1));
                        }

                    }

                }
            }


        }

        // Finds colors that were already complete in the saved image. For each color number it
        // walks Data_list, counting painted entries of that color and entries of other colors. A
        // fully painted color then has exactly Data_list.Count - other_color painted entries.
        for (int q = 1; q <= colors.Count; q++)
        {
            Progess_Done = 0;
             other_color = 0;
            // An empty Data_list never enters this loop, so no color is marked complete.
            for (int r = 0; r < Data_list.Count; r++)
            {
                if (Mathf.FloorToInt(Data_list[r].z) == q)
                {
                    if (Mathf.FloorToInt(Data_list[r].w) == 1)
                    {
                        Progess_Done++;
                       
                    }
                    else
                    {
                        // The first unpainted pixel of the color ends the walk early, so the
                        // last-index test below is never reached and the color stays open.
                        break;
                    }
                }else
               
                {
                    // Entries of other colors only count toward the subtraction below.
                    other_color++;
                }

                // The verdict comes only after the last entry, when both counters are final.
                if (r == Data_list.Count - 1)
                {
                    // Example: 10 entries, 7 of other colors and 3 of this color, all painted:
                    // total_diff = 10 - 7 = 3 equals Progess_Done = 3, so the color is complete.
                    int total_diff = Data_list.Count - other_color;
                    if (total_diff == Progess_Done)
                        {
                        // btn[q - 1] is the button of color number q.
                        btn[q - 1].interactable = false;
                        btn[q - 1].GetComponent<Image>().sprite = sprite_btn;

                        start_check_image_progress++;

                        // Every color was already finished on load, so the page goes straight to
                        // the finished view.
                        if (start_check_image_progress == colors.Count)
                        {
                            // Fixed camera position and orthographic size for the finished view.
                            Camera.main.transform.position = new Vector3(110, 75, -10);

                            Camera.main.orthographicSize = 150;

                            // Disables the TouchCamera component so the finished view stays put.
                            TouchCamera.o.gameObject.GetComponent<TouchCamera>().enabled = false;
                            // Shows the share button, whose handler is share_screenshot.
                            sharebtn.SetActive(true);

                            hint_btn.interactable = false;
                             }
                        print("complete...........");
                    }
                }

                }
        }
    }

    /// <summary>
    /// n is the palette index plus 2: the tint comes from btn[n - 2] and the color number is n - 1.
    /// Example: n = 3 reads btn[1] and highlights color 2. PlayerPrefs holds the selection:
    /// btn_press is the current button, and p_color is the one whose grey must be cleared before a
    /// new color is highlighted.
    /// </summary>
    public void Button_click(int n)
    {

   
    

        // Taken before the same-button check, so a repeated press still refreshes the tint
        // OnMouseDown paints with.
        selected_btn_clr = btn[n - 2].GetComponent<Image>().color;

        // Previous selection, read before either key is overwritten.
        int m = PlayerPrefs.GetInt("p_color");

        // Pressing the current button again changes nothing, so its grey highlight is not redone.
        if (n == PlayerPrefs.GetInt("btn_press"))
            return;

        // Written before the fills, so a release during or after them checks this color.
        PlayerPrefs.SetInt("btn_press", n);
        if (m > 0)
        {
            // Restores the old color's grey regions to white before the new color is highlighted;
            // otherwise two numbers would stay grey and both would accept paint.
            clear_grey(m);
            PlayerPrefs.SetInt("p_color", n);
        }
        else
        {
            PlayerPrefs.SetInt("p_color", n);
        }

        // Color number n - 1 picks the list; n - 1 outside 1..20 matches no case and only records
        // the selection.
        switch (n - 1)
        {
            // case 1 serves n = 2: color number 1, list one, tint from btn[0]. Every pixel of the
            // color that is still white starts a grey fill. When an earlier fill in this loop has
            // already turned a pixel grey, that pixel fails the white test and starts nothing.
            case 1:
                for (int i = 0; i < one.Count; i++)
                {
                    Vector3 color_pos = one[i];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    // Same two-decimal rounding as in Read_Sprite, so a near-white 8-bit value
                    // still counts as white.
                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    // Only white pixels start a fill. Painted regions keep their paint, and grey
                    // ones are not refilled.
                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        // Color.grey is (0.5, 0.5, 0.5, 1), the exact value OnMouseDown,
                        // clear_grey and Check_Progress_OnMouseUp test for, so only regions filled
                        // here can be painted.
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }

                }
                // Does nothing unless Back_Pressed is set; the grey highlight is never saved from
                // here during play.
                Remove_Grey();
                break;

            // case 2 serves n = 3: color number 2, list two, tint from btn[1].
            case 2:
                for (int t = 0; t < two.Count; t++)
                {
                    Vector3 color_pos = two[t];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);

                    }
                }
                Remove_Grey();
                break;

            // case 3 serves n = 4: color number 3, list three, tint from btn[2].
            case 3:
                for (int q = 0; q < three.Count; q++)
                {
                    Vector3 color_pos = three[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 4 serves n = 5: color number 4, list four, tint from btn[3].
            case 4:
                for (int q = 0; q < four.Count; q++)
                {
                    Vector3 color_pos = four[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 5 serves n = 6: color number 5, list five, tint from btn[4].
            case 5:
                for (int q = 0; q < five.Count; q++)
                {
                    Vector3 color_pos = five[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);

                    }
                }
                Remove_Grey();
                break;
            // case 6 serves n = 7: color number 6, list six, tint from btn[5].
            case 6:
                for (int q = 0; q < six.Count; q++)
                {
                    Vector3 color_pos = six[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 7 serves n = 8: color number 7, list seven, tint from btn[6].
            case 7:
                for (int w = 0; w < seven.Count; w++)
                {
                    Vector3 color_pos = seven[w];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 8 serves n = 9: color number 8, list eight, tint from btn[7].
            case 8:
                for (int r = 0; r < eight.Count; r++)
                {
                    Vector3 color_pos = eight[r];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 9 serves n = 10: color number 9, list nine, tint from btn[8].
            case 9:
                for (int e = 0; e < nine.Count; e++)
                {
                    Vector3 color_pos = nine[e];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 10 serves n = 11: color number 10, list ten, tint from btn[9].
            case 10:
                for (int r = 0; r < ten.Count; r++)
                {
                    Vector3 color_pos = ten[r];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 11 serves n = 12: color number 11, list eleven, tint from btn[10].
            case 11:
                for (int t = 0; t < eleven.Count; t++)
                {
                    Vector3 color_pos = eleven[t];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 12 serves n = 13: color number 12, list twelve, tint from btn[11].
            case 12:
                for (int y = 0; y < twelve.Count; y++)
                {
                    Vector3 color_pos = twelve[y];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 13 serves n = 14: color number 13, list thirteen, tint from btn[12].
            case 13:
                for (int t = 0; t < thirteen.Count; t++)
                {
                    Vector3 color_pos = thirteen[t];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 14 serves n = 15: color number 14, list fourteen, tint from btn[13].
            case 14:
                for (int t = 0; t < fourteen.Count; t++)
                {
                    Vector3 color_pos = fourteen[t];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 15 serves n = 16: color number 15, list fifteen, tint from btn[14].
            case 15:
                for (int r = 0; r < fifteen.Count; r++)
                {
                    Vector3 color_pos = fifteen[r];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 16 serves n = 17: color number 16, list sixteen, tint from btn[15].
            case 16:
                for (int e = 0; e < sixteen.Count; e++)
                {
                    Vector3 color_pos = sixteen[e];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 17 serves n = 18: color number 17, list seventeen, tint from btn[16].
            case 17:
                for (int r = 0; r < seventeen.Count; r++)
                {
                    Vector3 color_pos = seventeen[r];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 18 serves n = 19: color number 18, list eighteen, tint from btn[17].
            case 18:
                for (int t = 0; t < eighteen.Count; t++)
                {
                    Vector3 color_pos = eighteen[t];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 19 serves n = 20: color number 19, list ninteen, tint from btn[18].
            case 19:
                for (int r = 0; r < ninteen.Count; r++)
                {
                    Vector3 color_pos = ninteen[r];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
            // case 20 serves n = 21, the highest number with a list: color number 20, list twenty,
            // tint from btn[19].
            case 20:
                for (int y = 0; y < twenty.Count; y++)
                {
                    Vector3 color_pos = twenty[y];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);

                    if (Mathf.Approximately((float)calculate_col1_, 1) && Mathf.Approximately((float)calculate_col2_, 1) && Mathf.Approximately((float)calculate_col3_, 1) && Mathf.Approximately((float)calculate_col4_, 1))
                    {
                        TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.grey, Color.black);
                    }
                }
                Remove_Grey();
                break;
        }

    }

    /// <summary>
    /// Paints the region under the press, but only if it is grey, i.e. highlighted for the selected
    /// number. Example: a press at local (1.234, 0.5) reads pixel (123, 50), since one local unit
    /// is 100 texture pixels.
    /// </summary>
    void OnMouseDown()//100 = > one fixel
    {
        // Screen to world; the Vector2 field keeps only x and y.
        mouse_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // World to this object's local space, so moving, scaling or rotating the sprite does not
        // shift the pixel that is read.
        mouse_pos = transform.InverseTransformPoint(mouse_pos);
        // Flooring maps local 1.234 to pixel 123. A press outside the texture still reads some
        // pixel, chosen by the texture's wrap mode.
        Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt((mouse_pos.x * 100)), Mathf.FloorToInt((mouse_pos.y * 100)));

        float c1_ = col_onmouse.r;
        float c2_ = col_onmouse.g;
        float c3_ = col_onmouse.b;
        float c4_ = col_onmouse.a;

        // Rounding to two decimals lets an 8-bit grey of 127 or 128 (0.498 or 0.502) match 0.5
        // exactly.
        double calculate_col1_ = System.Math.Round(c1_, 2);
        double calculate_col2_ = System.Math.Round(c2_, 2);
        double calculate_col3_ = System.Math.Round(c3_, 2);
        double calculate_col4_ = System.Math.Round(c4_, 2);

        // Grey and opaque means a region of the selected number that is not yet painted. White,
        // painted or black pixels are ignored, so a wrong region cannot take paint.
        if (Mathf.Approximately((float)calculate_col1_,0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_,0.5f) && Mathf.Approximately((float)calculate_col4_, 1)) {

            if (!Colored)
            {
                // Tells OnMouseUp that this press painted something, so the progress check is
                // worth running.
                Colored = true;
            
            }

            // Fills from the pressed pixel with the tint chosen in Button_click, passing
            // Color.black as the second color.
            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt((mouse_pos.x * 100)), Mathf.FloorToInt((mouse_pos.y * 100)), selected_btn_clr, Color.black);

            // Read and encode the texture to bytes

            bytes = white_img.texture.EncodeToPNG();
            // Rebuilds the level's save path and writes the whole texture as PNG after every
            // paint, so progress survives leaving the scene in any way.
            path = System.IO.Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
            System.IO.File.WriteAllBytes(path, bytes);
        }
    }


    /// <summary>
    /// The release side of a paint: a press that changed nothing does not trigger the costly
    /// progress scan.
    /// </summary>
    void OnMouseUp()
    {
        if (Colored)
        {
            // Cleared first, so a second release without a new paint does nothing.
            Colored = false;
            Check_Progress_OnMouseUp();

        }
    }

    /// <summary>
    /// Undoes Button_click's highlight for color number n - 1 by filling each grey region of that
    /// color back to white. Painted regions and black borders fail the grey test and stay as they
    /// are. It ends in Remove_Grey, which is how Back_button finishes its save and scene change
    /// once the grey is gone.
    /// </summary>
    public void clear_grey(int n)
    {
        // Same n convention as Button_click: the stored button value minus one gives the color
        // number.
        switch (n - 1)
        {
            // case 1 clears color number 1, the highlight made by n = 2. A fill started at one
            // grey pixel may turn the rest of its region white, so later pixels in that region
            // fail the grey test and start nothing.
            case 1:
                for (int q = 0; q < one.Count; q++)
                {
                    Vector3 color_pos = one[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    // The same rounding as in OnMouseDown, so any grey that OnMouseDown accepts is
                    // cleared here too.
                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            // Back to Color.white, the value Read_Sprite and Button_click treat as
                            // unpainted.
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                // With Back_Pressed set this saves the de-greyed texture and leaves the scene;
                // otherwise it does nothing.
                Remove_Grey();
                break;
            // case 2 clears color number 2 (n = 3).
            case 2:
                for (int t = 0; t < two.Count; t++)
                {
                    Vector3 color_pos = two[t];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 3 clears color number 3 (n = 4).
            case 3:
                for (int q = 0; q < three.Count; q++)
                {
                    Vector3 color_pos = three[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 4 clears color number 4 (n = 5).
            case 4:
                for (int q = 0; q < four.Count; q++)
                {
                    Vector3 color_pos = four[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 5 clears color number 5 (n = 6).
            case 5:
                for (int q = 0; q < five.Count; q++)
                {
                    Vector3 color_pos = five[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 6 clears color number 6 (n = 7).
            case 6:
                for (int q = 0; q < six.Count; q++)
                {
                    Vector3 color_pos = six[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 7 clears color number 7 (n = 8).
            case 7:
                for (int q = 0; q < seven.Count; q++)
                {
                    Vector3 color_pos = seven[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 8 clears color number 8 (n = 9).
            case 8:
                for (int q = 0; q < eight.Count; q++)
                {
                    Vector3 color_pos = eight[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 9 clears color number 9 (n = 10).
            case 9:
                for (int q = 0; q < nine.Count; q++)
                {
                    Vector3 color_pos = nine[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 10 clears color number 10 (n = 11).
            case 10:
                for (int q = 0; q < ten.Count; q++)
                {
                    Vector3 color_pos = ten[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 11 clears color number 11 (n = 12).
            case 11:
                for (int q = 0; q < eleven.Count; q++)
                {
                    Vector3 color_pos = eleven[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 12 clears color number 12 (n = 13).
            case 12:
                for (int q = 0; q < twelve.Count; q++)
                {
                    Vector3 color_pos = twelve[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 13 clears color number 13 (n = 14).
            case 13:
                for (int q = 0; q < thirteen.Count; q++)
                {
                    Vector3 color_pos = thirteen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 14 clears color number 14 (n = 15).
            case 14:
                for (int q = 0; q < fourteen.Count; q++)
                {
                    Vector3 color_pos = fourteen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 15 clears color number 15 (n = 16).
            case 15:
                for (int q = 0; q < fifteen.Count; q++)
                {
                    Vector3 color_pos = fifteen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 16 clears color number 16 (n = 17).
            case 16:
                for (int q = 0; q < sixteen.Count; q++)
                {
                    Vector3 color_pos = sixteen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 17 clears color number 17 (n = 18).
            case 17:
                for (int q = 0; q < seventeen.Count; q++)
                {
                    Vector3 color_pos = seventeen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 18 clears color number 18 (n = 19).
            case 18:
                for (int q = 0; q < eighteen.Count; q++)
                {
                    Vector3 color_pos = eighteen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 19 clears color number 19 (n = 20).
            case 19:
                for (int q = 0; q < ninteen.Count; q++)
                {
                    Vector3 color_pos = ninteen[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
            // case 20 clears color number 20 (n = 21). Any other n reaches no case, so Remove_Grey
            // is not called, and Back_button then neither saves nor changes scene.
            case 20:
                for (int q = 0; q < twenty.Count; q++)
                {
                    Vector3 color_pos = twenty[q];
                    Color col_onmouse = white_img.texture.GetPixel(Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y));

                    float c1_ = col_onmouse.r;
                    float c2_ = col_onmouse.g;
                    float c3_ = col_onmouse.b;
                    float c4_ = col_onmouse.a;

                    double calculate_col1_ = System.Math.Round(c1_, 2);
                    double calculate_col2_ = System.Math.Round(c2_, 2);
                    double calculate_col3_ = System.Math.Round(c3_, 2);
                    double calculate_col4_ = System.Math.Round(c4_, 2);
                    {
                        if (Mathf.Approximately((float)calculate_col1_, 0.5f) && Mathf.Approximately((float)calculate_col2_, 0.5f) && Mathf.Approximately((float)calculate_col3_, 0.5f) && Mathf.Approximately((float)calculate_col4_, 1))
                        {
                            TextureExtension.FloodFillBorder(white_img.texture, Mathf.FloorToInt(color_pos.x), Mathf.FloorToInt(color_pos.y), Color.white, Color.black);
                        }
                    }
                }
                Remove_Grey();
                break;
        }
    }



    /// <summary>
    /// Counts finished buttons from btn[0] upward and stops at the first one that is hidden or
    /// still interactable. Only when all colors.Count buttons in a row are finished does it switch
    /// to the finished view. Example: with 3 colors, where btn[0] and btn[1] are done and btn[2] is
    /// not, the count stops at 2.
    /// </summary>
    public void Check_All_Image_Progrss()
    {
        btn_progrss = 0;

        for (int z = 0; z < colors.Count; z++)
        {
            // A finished button is active and non-interactable, the state the progress checks
            // leave it in.
            if (btn[z].gameObject.activeSelf && !btn[z].interactable)
            {

                btn_progrss++;

                // Checked inside the loop, so the finished view is set up on the iteration that
                // counts the last color.
                if (btn_progrss == colors.Count)
                {
                    // Same fixed finished view as in Read_Sprite's completion pass.
                    Camera.main.transform.position = new Vector3(110, 75, -10);

                    Camera.main.orthographicSize = 150;

                    TouchCamera.o.gameObject.GetComponent<TouchCamera>().enabled = false;
                    sharebtn.SetActive(true);

                    hint_btn.interactable = false;
                }
            }
            else
            {
                // The count must be unbroken from index 0; a finished color after an open one is
                // not counted.
                break;
            }
        }
    }



    /// <summary>
    /// Save-and-leave step of Back_button. It is called at the end of every fill pass in
    /// Button_click and clear_grey, but acts only while Back_Pressed is set. Back_button sets it
    /// just before clear_grey, so the PNG is written only after the grey highlight has been
    /// removed.
    /// </summary>
    public void Remove_Grey()
    {
        if (Back_Pressed)
        {
            // Saves the texture as it is after the grey was cleared, to the same per-level file
            // Start loads.
            bytes = white_img.texture.EncodeToPNG();
            path = System.IO.Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
            System.IO.File.WriteAllBytes(path, bytes);
            // Puts the painted sprite onto the first child Image of the level's entry under
            // Home.o.content, whose child index is levelNo.
            Home.o.content.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = white_img;
            // Cleared before leaving, so no later Remove_Grey call saves or loads again.
            Back_Pressed = false;
            // LoadScene takes effect at the end of the frame, so the Home updates below still run
            // in this call.
            SceneManager.LoadScene(0);
            Home.o.Loading_panel.SetActive(false);
            Home.o.transform.GetChild(0).gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// After a paint, finds pixels of the selected color that are no longer grey. For each one
    /// whose marker is still active, it flags the pixel painted and hides the marker. It then
    /// counts the color's painted entries in Data_list, and when that count reaches the color's
    /// pixel count the button is finished and the whole page is checked. The cost is the color's
    /// pixels times this object's children, plus one pass over Data_list.
    /// </summary>
    public void Check_Progress_OnMouseUp()
    {
        // Reset once per call; the counting loop of whichever case runs starts from zero.
        Progess_Done = 0;

        // btn_press minus one is the selected color number, as in Button_click. With no selection
        // (0) the value is -1 and nothing runs.
        switch (PlayerPrefs.GetInt("btn_press") - 1)
        {
            // Color number 1: markers tagged "1", list one, and completion disables btn[0]. Each
            // case has two loops: one hides the markers of pixels just painted, then one counts
            // painted entries.
            case 1:
                for (int i = 0; i < one.Count; i++)
                {
                    // Overwritten below whenever a matching marker is found; this first value is
                    // not used for the comparison.
                    Mouse_down_pos = one[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(one[i].x), Mathf.FloorToInt(one[i].y));

                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    // Still grey means this pixel's region was not painted on this press, so its
                    // marker stays.
                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        // Scans every child of this object. int.Parse throws on a tag that is not
                        // a number, so every child here must carry a numeric tag.
                        for (int z = 0; z < transform.childCount; z++)
                        {
                            // Hidden markers are skipped, so a pixel is flagged at most once and
                            // Flag_Painted always finds its w = 0 entry.
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 1 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                // Recomputes the marker position with the same chain Read_Sprite
                                // used when placing it. Because the inputs are the same, the
                                // result lands within Mathf.Approximately of the stored position,
                                // provided this object and the camera have not moved since.
                                Mouse_down_pos = new Vector3((one[i].x / 100f), (one[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                // Mathf.Approximately allows only a tiny float difference, so the
                                // match depends on the identical chain above rather than on a
                                // distance tolerance.
                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        // Each pixel whose marker is hidden is flagged painted
                                        // in Data_list; change_w keeps the last of them.
                                        change_w = one[i];
                                        Flag_Painted(one[i]);
                                        // Hiding the marker is what records the pixel as painted
                                        // for later calls, which then skip it.
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }
                            }

                        }
                    }
                }
                // Counting pass: every Data_list entry of color 1 with w = 1 counts once. Example:
                // list one has 6 pixels and 4 are flagged, so the count ends at 4 and the button
                // stays; once the other 2 are painted it reaches 6 and btn[0] is finished.
                for (int j = 0; j < Data_list.Count; j++)
                {
                    if (Mathf.FloorToInt(Data_list[j].z) == 1)
                    {
                        // Entry of the pixel in change_w, already flagged by Flag_Painted; it is
                        // written again and counted here.
                        if (Mathf.Approximately(Data_list[j].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[j].y, change_w.y))
                            {
                                var temp = Data_list[j];
                                temp.w = 1;
                                Data_list[j] = temp;
                                // Counted in this branch instead of the one below.
                                Progess_Done += 1;

                                // one.Count is the total pixel count of color 1, and reaching it
                                // means every pixel is flagged.
                                if (one.Count == Progess_Done)
                                {
                                    btn[0].interactable = false;
                                    btn[0].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                // Skips the branch below, which would otherwise count the same
                                // entry a second time since its w is now 1.
                                continue;
                            }
                        }
                        // Pixels painted on earlier presses, or already painted when the page
                        // loaded.
                        if (Mathf.FloorToInt(Data_list[j].w) == 1)
                        {
                            Progess_Done += 1;
                            if (one.Count == Progess_Done)
                            {
                                // The finished state, which Check_All_Image_Progrss looks for.
                                btn[0].interactable = false;

                                btn[0].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }

                break;
            // Color number 2: markers tagged "2", list two, and completion disables btn[1].
            case 2:
                for (int i = 0; i < two.Count; i++)
                {
                    Mouse_down_pos = two[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(two[i].x), Mathf.FloorToInt(two[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 2 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((two[i].x / 100f), (two[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        // Marks the pixel to be matched by the counting loop
                                        // below.
                                        change_w = two[i];
                                        Flag_Painted(two[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 2)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // two.Count is the total pixel count of color 2.
                                if (two.Count == Progess_Done)
                                {
                                    btn[1].interactable = false;
                                    btn[1].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (two.Count == Progess_Done)
                            {
                                btn[1].interactable = false;
                                btn[1].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 3: markers tagged "3", list three, and completion disables btn[2].
            case 3:
                for (int i = 0; i < three.Count; i++)
                {
                    Mouse_down_pos = three[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(three[i].x), Mathf.FloorToInt(three[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 3 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((three[i].x / 100f), (three[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = three[i];
                                        Flag_Painted(three[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 3)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // three.Count is the total pixel count of color 3.
                                if (three.Count == Progess_Done)
                                {
                                    btn[2].interactable = false;
                                    btn[2].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (three.Count == Progess_Done)
                            {
                                btn[2].interactable = false;
                                btn[2].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 4: markers tagged "4", list four, and completion disables btn[3].
            case 4:
                for (int i = 0; i < four.Count; i++)
                {
                    Mouse_down_pos = four[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(four[i].x), Mathf.FloorToInt(four[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 4 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((four[i].x / 100f), (four[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = four[i];
                                        Flag_Painted(four[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 4)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {

                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // four.Count is the total pixel count of color 4.
                                if (four.Count == Progess_Done)
                                {
                                    btn[3].interactable = false;
                                    btn[3].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        {
                            if (Mathf.FloorToInt(Data_list[k].w) == 1)
                            {
                                Progess_Done += 1;
                                if (four.Count == Progess_Done)
                                {
                                    btn[3].interactable = false;
                                    btn[3].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                            }

                        }
                    }
                }
                break;

            // Color number 5: markers tagged "5", list five, and completion disables btn[4].
            case 5:
                for (int i = 0; i < five.Count; i++)
                {
                    Mouse_down_pos = five[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(five[i].x), Mathf.FloorToInt(five[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 5 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((five[i].x / 100f), (five[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = five[i];
                                        Flag_Painted(five[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }


                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 5)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // five.Count is the total pixel count of color 5.
                                if (five.Count == Progess_Done)
                                {
                                    btn[4].interactable = false;
                                    btn[4].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (five.Count == Progess_Done)
                            {
                                btn[4].interactable = false;
                                btn[4].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 6: markers tagged "6", list six, and completion disables btn[5].
            case 6:
                for (int i = 0; i < six.Count; i++)
                {
                    Mouse_down_pos = six[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(six[i].x), Mathf.FloorToInt(six[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 6 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((six[i].x / 100f), (six[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = six[i];
                                        Flag_Painted(six[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int j = 0; j < Data_list.Count; j++)
                {
                    if (Mathf.FloorToInt(Data_list[j].z) == 6)
                    {
                        if (Mathf.Approximately(Data_list[j].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[j].y, change_w.y))
                            {
                                var temp = Data_list[j];
                                temp.w = 1;
                                Data_list[j] = temp;
                                Progess_Done += 1;

                                // six.Count is the total pixel count of color 6.
                                if (six.Count == Progess_Done)
                                {
                                    btn[5].interactable = false;
                                    btn[5].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[j].w) == 1)
                        {
                            Progess_Done += 1;
                            if (six.Count == Progess_Done)
                            {
                                btn[5].interactable = false;
                                btn[5].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 7: markers tagged "7", list seven, and completion disables btn[6].
            case 7:
                for (int i = 0; i < seven.Count; i++)
                {
                    Mouse_down_pos = seven[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(seven[i].x), Mathf.FloorToInt(seven[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {



                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 7 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((seven[i].x / 100f), (seven[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = seven[i];
                                        Flag_Painted(seven[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 7)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // seven.Count is the total pixel count of color 7.
                                if (seven.Count == Progess_Done)
                                {
                                    btn[6].interactable = false;
                                    btn[6].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (seven.Count == Progess_Done)
                            {
                                btn[6].interactable = false;
                                btn[6].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 8: markers tagged "8", list eight, and completion disables btn[7].
            case 8:
                for (int i = 0; i < eight.Count; i++)
                {
                    Mouse_down_pos = eight[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(eight[i].x), Mathf.FloorToInt(eight[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 8 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((eight[i].x / 100f), (eight[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = eight[i];
                                        Flag_Painted(eight[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 8)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // eight.Count is the total pixel count of color 8.
                                if (eight.Count == Progess_Done)
                                {
                                    btn[7].interactable = false;
                                    btn[7].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (eight.Count == Progess_Done)
                            {
                                btn[7].interactable = false;
                                btn[7].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 9: markers tagged "9", list nine, and completion disables btn[8].
            case 9:
                for (int i = 0; i < nine.Count; i++)
                {
                    Mouse_down_pos = nine[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(nine[i].x), Mathf.FloorToInt(nine[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 9 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((nine[i].x / 100f), (nine[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = nine[i];
                                        Flag_Painted(nine[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 9)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // nine.Count is the total pixel count of color 9.
                                if (nine.Count == Progess_Done)
                                {
                                    btn[8].interactable = false;
                                    btn[8].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (nine.Count == Progess_Done)
                            {
                                btn[8].interactable = false;
                                btn[8].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;
            // Color number 10: markers tagged "10", list ten, and completion disables btn[9].
            case 10:
                for (int i = 0; i < ten.Count; i++)
                {
                    Mouse_down_pos = ten[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(ten[i].x), Mathf.FloorToInt(ten[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 10 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((ten[i].x / 100f), (ten[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = ten[i];
                                        Flag_Painted(ten[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 10)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // ten.Count is the total pixel count of color 10.
                                if (ten.Count == Progess_Done)
                                {
                                    btn[9].interactable = false;
                                    btn[9].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        {
                            if (Mathf.FloorToInt(Data_list[k].w) == 1)
                            {
                                Progess_Done += 1;
                                if (ten.Count == Progess_Done)
                                {
                                    btn[9].interactable = false;
                                    btn[9].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                            }

                        }
                    }
                }
                break;

            // Color number 11: markers tagged "11", list eleven, and completion disables btn[10].
            case 11:
                for (int i = 0; i < eleven.Count; i++)
                {
                    Mouse_down_pos = eleven[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(eleven[i].x), Mathf.FloorToInt(eleven[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 11 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((eleven[i].x / 100f), (eleven[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = eleven[i];
                                        Flag_Painted(eleven[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 11)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // eleven.Count is the total pixel count of color 11.
                                if (eleven.Count == Progess_Done)
                                {
                                    btn[10].interactable = false;
                                    btn[10].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        {
                            if (Mathf.FloorToInt(Data_list[k].w) == 1)
                            {
                                Progess_Done += 1;
                                if (eleven.Count == Progess_Done)
                                {
                                    btn[10].interactable = false;
                                    btn[10].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                            }

                        }
                    }
                }
                break;

            // Color number 12: markers tagged "12", list twelve, and completion disables btn[11].
            case 12:
                for (int i = 0; i < twelve.Count; i++)
                {
                    Mouse_down_pos = twelve[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(twelve[i].x), Mathf.FloorToInt(twelve[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 12 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((twelve[i].x / 100f), (twelve[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = twelve[i];
                                        Flag_Painted(twelve[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 12)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // twelve.Count is the total pixel count of color 12.
                                if (twelve.Count == Progess_Done)
                                {
                                    btn[11].interactable = false;
                                    btn[11].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (twelve.Count == Progess_Done)
                            {
                                btn[11].interactable = false;
                                btn[11].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 13: markers tagged "13", list thirteen, and completion disables
            // btn[12].
            case 13:
                for (int i = 0; i < thirteen.Count; i++)
                {
                    Mouse_down_pos = thirteen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(thirteen[i].x), Mathf.FloorToInt(thirteen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 13 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((thirteen[i].x / 100f), (thirteen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = thirteen[i];
                                        Flag_Painted(thirteen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 13)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // thirteen.Count is the total pixel count of color 13.
                                if (thirteen.Count == Progess_Done)
                                {
                                    btn[12].interactable = false;
                                    btn[12].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (thirteen.Count == Progess_Done)
                            {
                                btn[12].interactable = false;
                                btn[12].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 14: markers tagged "14", list fourteen, and completion disables
            // btn[13].
            case 14:
                for (int i = 0; i < fourteen.Count; i++)
                {
                    Mouse_down_pos = fourteen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(fourteen[i].x), Mathf.FloorToInt(fourteen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 14 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((fourteen[i].x / 100f), (fourteen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = fourteen[i];
                                        Flag_Painted(fourteen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 14)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // fourteen.Count is the total pixel count of color 14.
                                if (fourteen.Count == Progess_Done)
                                {
                                    btn[13].interactable = false;
                                    btn[13].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (fourteen.Count == Progess_Done)
                            {
                                btn[13].interactable = false;
                                btn[13].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 15: markers tagged "15", list fifteen, and completion disables btn[14].
            case 15:
                for (int i = 0; i < fifteen.Count; i++)
                {
                    Mouse_down_pos = fifteen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(fifteen[i].x), Mathf.FloorToInt(fifteen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 15 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((fifteen[i].x / 100f), (fifteen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = fifteen[i];
                                        Flag_Painted(fifteen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 15)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // fifteen.Count is the total pixel count of color 15.
                                if (fifteen.Count == Progess_Done)
                                {
                                    btn[14].interactable = false;
                                    btn[14].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }{
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (fifteen.Count == Progess_Done)
                            {
                                btn[14].interactable = false;
                                btn[14].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                    }
                }
                break;

            // Color number 16: markers tagged "16", list sixteen, and completion disables btn[15].
            case 16:
                for (int i = 0; i < sixteen.Count; i++)
                {
                    Mouse_down_pos = sixteen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(sixteen[i].x), Mathf.FloorToInt(sixteen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 16 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((sixteen[i].x / 100f), (sixteen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = sixteen[i];
                                        Flag_Painted(sixteen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 16)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // sixteen.Count is the total pixel count of color 16.
                                if (sixteen.Count == Progess_Done)
                                {
                                    btn[15].interactable = false;
                                    btn[15].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        {
                            if (Mathf.FloorToInt(Data_list[k].w) == 1)
                            {
                                Progess_Done += 1;
                                if (sixteen.Count == Progess_Done)
                                {
                                    btn[15].interactable = false;
                                    btn[15].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                            }
                        }
                    }
                }
                break;

            // Color number 17: markers tagged "17", list seventeen, and completion disables
            // btn[16].
            case 17:
                for (int i = 0; i < seventeen.Count; i++)
                {
                    Mouse_down_pos = seventeen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(seventeen[i].x), Mathf.FloorToInt(seventeen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 17 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((seventeen[i].x / 100f), (seventeen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = seventeen[i];
                                        Flag_Painted(seventeen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 17)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // seventeen.Count is the total pixel count of color 17.
                                if (seventeen.Count == Progess_Done)
                                {
                                    btn[16].interactable = false;
                                    btn[16].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (seventeen.Count == Progess_Done)
                            {
                                btn[16].interactable = false;
                                btn[16].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 18: markers tagged "18", list eighteen, and completion disables
            // btn[17].
            case 18:
                for (int i = 0; i < eighteen.Count; i++)
                {
                    Mouse_down_pos = eighteen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(eighteen[i].x), Mathf.FloorToInt(eighteen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 18 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((eighteen[i].x / 100f), (eighteen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = eighteen[i];
                                        Flag_Painted(eighteen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 18)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // eighteen.Count is the total pixel count of color 18.
                                if (eighteen.Count == Progess_Done)
                                {
                                    btn[17].interactable = false;
                                    btn[17].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (eighteen.Count == Progess_Done)
                            {
                                btn[17].interactable = false;
                                btn[17].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 19: markers tagged "19", list ninteen, and completion disables btn[18].
            case 19:
                for (int i = 0; i < ninteen.Count; i++)
                {
                    Mouse_down_pos = ninteen[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(ninteen[i].x), Mathf.FloorToInt(ninteen[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 19 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((ninteen[i].x / 100f), (ninteen[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = ninteen[i];
                                        Flag_Painted(ninteen[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 19)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // ninteen.Count is the total pixel count of color 19.
                                if (ninteen.Count == Progess_Done)
                                {
                                    btn[18].interactable = false;
                                    btn[18].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (ninteen.Count == Progess_Done)
                            {
                                btn[18].interactable = false;
                                btn[18].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

            // Color number 20: markers tagged "20", list twenty, and completion disables btn[19].
            // No case exists above 20.
            case 20:
                for (int i = 0; i < twenty.Count; i++)
                {
                    Mouse_down_pos = twenty[i];

                    var col_1 = white_img.texture.GetPixel(Mathf.FloorToInt(twenty[i].x), Mathf.FloorToInt(twenty[i].y));
                    float c1 = col_1.r;
                    float c2 = col_1.g;
                    float c3 = col_1.b;
                    float c4 = col_1.a;

                    double calculate_col1 = System.Math.Round(c1, 2);
                    double calculate_col2 = System.Math.Round(c2, 2);
                    double calculate_col3 = System.Math.Round(c3, 2);
                    double calculate_col4 = System.Math.Round(c4, 2);

                    if (Mathf.Approximately((float)calculate_col1, 0.5f) && Mathf.Approximately((float)calculate_col2, 0.5f) && Mathf.Approximately((float)calculate_col3, 0.5f) && Mathf.Approximately((float)calculate_col4, 1))
                    {
                        continue;
                    }
                    else
                    {

                        for (int z = 0; z < transform.childCount; z++)
                        {
                            if (int.Parse(transform.GetChild(z).gameObject.transform.tag) == 20 && transform.GetChild(z).gameObject.activeSelf)
                            {
                                Mouse_down_pos = new Vector3((twenty[i].x / 100f), (twenty[i].y / 100f), 10);
                                Mouse_down_pos = transform.TransformPoint(Mouse_down_pos);
                                Mouse_down_pos = Camera.main.WorldToScreenPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));
                                Mouse_down_pos = Camera.main.ScreenToWorldPoint(new Vector3(Mouse_down_pos.x, Mouse_down_pos.y, 10));


                                if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.x, Mouse_down_pos.x))
                                {
                                    if (Mathf.Approximately(transform.GetChild(z).gameObject.transform.position.y, Mouse_down_pos.y))
                                    {
                                        change_w = twenty[i];
                                        Flag_Painted(twenty[i]);
                                        transform.GetChild(z).gameObject.SetActive(false);
                                    }
                                }

                            }

                        }
                    }
                }
                for (int k = 0; k < Data_list.Count; k++)
                {
                    if (Mathf.FloorToInt(Data_list[k].z) == 20)
                    {
                        if (Mathf.Approximately(Data_list[k].x, change_w.x))
                        {
                            if (Mathf.Approximately(Data_list[k].y, change_w.y))
                            {
                                var temp = Data_list[k];
                                temp.w = 1;
                                Data_list[k] = temp;
                                Progess_Done += 1;

                                // twenty.Count is the total pixel count of color 20.
                                if (twenty.Count == Progess_Done)
                                {
                                    btn[19].interactable = false;
                                    btn[19].GetComponent<Image>().sprite = sprite_btn;
                                    Check_All_Image_Progrss();
                                }
                                continue;
                            }
                        }
                        if (Mathf.FloorToInt(Data_list[k].w) == 1)
                        {
                            Progess_Done += 1;
                            if (twenty.Count == Progess_Done)
                            {
                                btn[19].interactable = false;
                                btn[19].GetComponent<Image>().sprite = sprite_btn;
                                Check_All_Image_Progrss();
                            }
                        }
                    }
                }
                break;

        }
    }


    /// <summary>
    /// Flags the Data_list entry of a pixel whose number marker was just hidden as painted.
    /// </summary>
    void Flag_Painted(Vector3 pixel)
    {
        // IndexOf compares Vector4 values exactly and returns the first entry equal to (x, y,
        // number, 0). If none exists, for example because the entry was already flagged, it
        // returns -1 and the indexer throws, so callers pass only pixels whose marker is still
        // active.
        Data_list[Data_list.IndexOf(new Vector4(pixel.x, pixel.y, pixel.z, 0))] = new Vector4(pixel.x, pixel.y, pixel.z, 1);
    }

    /// <summary>
    /// Shows an interstitial, then moves the camera to the first unpainted pixel of the selected
    /// color. Because Data_list is in scan order, that is the pixel with the smallest x, then the
    /// smallest y. With no color selected, or with every pixel of the color flagged, nothing is
    /// targeted.
    /// </summary>
    public void HINT()
    {
        AdMob.o.show_Interstitial();

        // Color number of the current selection; 0 in btn_press gives -1, which no entry has.
        int col_num = PlayerPrefs.GetInt("btn_press") - 1;

        for (int i = 0; i < Data_list.Count; i++)
        {
            if (Mathf.FloorToInt(Data_list[i].z) == col_num)
            {
                // w = 0 marks a pixel that still has its marker, so the hint never points at
                // painted work.
                if (Mathf.FloorToInt(Data_list[i].w) == 0)
                {

                    // Same pixel-to-world chain as the markers, so the camera aims where that
                    // pixel's marker sits.
                    Vector3 s = new Vector3((Data_list[i].x / 100f), (Data_list[i].y / 100f), 10);
                    s = transform.TransformPoint(s);
                    s = Camera.main.WorldToScreenPoint(new Vector3(s.x, s.y, 10));
                    s = Camera.main.ScreenToWorldPoint(new Vector3(s.x, s.y, 10));

                    // Hands the world point to TouchCamera.o.Target_point; only the first match is
                    // used.
                    TouchCamera.o.Target_point(s);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Polls whether an interstitial is loaded and enables hint_btn only then. Each run starts a
    /// fresh copy of itself, so the check repeats about once per time step for as long as this
    /// object runs coroutines. The next tick therefore re-enables the button after a completion
    /// check disabled it, whenever an interstitial is loaded.
    /// </summary>
    public IEnumerator hint_txt(float time)
    {
        yield return new WaitForSeconds(time);

        
        // AdMob.o.interstitial must be set before the first tick, one second after Start.
        if (AdMob.o.interstitial.IsLoaded())
        {
            // Only flips the state when it differs.
            if (!hint_btn.IsInteractable())
            {
                hint_btn.interactable = true;
            }
        }
        else
        {
            hint_btn.interactable = false;
          
        }
        // Each later tick waits 1 second, whatever delay the first call used.
        StartCoroutine(hint_txt(1f));
    }

    /// <summary>
    /// Share button, shown once the whole page is complete.
    /// </summary>
    public GameObject sharebtn;
    /// <summary>
    /// Capture rectangle in screen pixels, filled in by TakeSSAndShare on every run.
    /// </summary>
    public float width;
    public float height;
    public float offsetX;
    public float offsetY;
    /// <summary>
    /// True while a capture is in progress; share_screenshot ignores presses until it clears.
    /// </summary>
    public bool isProcessing;

    /// <summary>
    /// Captures a horizontal band of the screen, writes it as PNG and opens the platform share
    /// sheet through NativeShare. The band spans the full width and the middle 55 percent of the
    /// height, starting 23 percent up from the bottom.
    /// </summary>
    IEnumerator TakeSSAndShare()
    {

        // Example on a 1080 × 1920 screen: width 1080, height 1056, offsetX 0 and offsetY 441.6,
        // so rows 441.6 to 1497.6 counted from the bottom are read.
        width = Screen.width * 1.0f;
        height = Screen.height * 0.55f;
        offsetX = Screen.width * 0f;
        offsetY = Screen.height * 0.23f;

        isProcessing = true;
        // ReadPixels must run after the frame has rendered, or it reads an unfinished image.
        yield return new WaitForEndOfFrame();

        // The cast to int truncates the size, e.g. 1056.0 stays 1056. RGB24 drops alpha, and the
        // true argument gives the texture mipmaps.
        Texture2D screenTexture = new Texture2D((int)width, (int)height, TextureFormat.RGB24, true);
        // ReadPixels measures the rectangle from the bottom-left of the screen and writes it at
        // (0, 0) of the texture.
        screenTexture.ReadPixels(new Rect(offsetX, offsetY, width, height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        // Fixed file name, so each share overwrites the previous capture.
        string filePath = System.IO.Path.Combine(Application.persistentDataPath, "shared img.png");
        System.IO.File.WriteAllBytes(filePath, dataToSave);
        // The texture is freed right after encoding, since only the file is shared.
        Destroy(screenTexture);
        isProcessing = false;

        // Sends the saved file with a fixed caption through the platform share sheet.
        new NativeShare().AddFile(filePath)
            .SetText("Best Valentine Love Cards Color by Number 2019")
        .Share();

    }

    /// <summary>
    /// Ignored while a capture is running, so a double tap starts only one coroutine.
    /// </summary>
    public void share_screenshot()
    {
        if (!isProcessing)
            StartCoroutine(TakeSSAndShare());
    }
    /// <summary>
    /// Panel shown while Back_button saves and leaves.
    /// </summary>
    public GameObject loading_panel;
    /// <summary>
    /// Tells Remove_Grey that the next fill pass is the last one before leaving, so it should save
    /// and load scene 0.
    /// </summary>
    public bool Back_Pressed;
    /// <summary>
    /// Leaves the page. With a color selected, the grey highlight must be cleared before saving, so
    /// the save and scene change are left to clear_grey, which ends in Remove_Grey. With no
    /// selection, the texture has no grey to clear and is saved directly.
    /// </summary>
    public void Back_button()
    {
        AdMob.o.show_Interstitial();

        // This reads btn_press, the current button, not the p_color key.
        int p_color = PlayerPrefs.GetInt("btn_press");

        loading_panel.SetActive(true);
        // Must be set before clear_grey, because Remove_Grey checks it at the end of that call.
        Back_Pressed = true;
        if (p_color > 0)
        {
            // Restores white where the selected color was greyed. Its closing Remove_Grey call
            // does the save, the Home thumbnail update and the scene load.
            clear_grey(p_color);
            print("mera current button................." + p_color);

        }
        else
        {
            // No selection means nothing is grey, so the texture is saved as is to the level's
            // file.
            bytes = white_img.texture.EncodeToPNG();
            path = System.IO.Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
            System.IO.File.WriteAllBytes(path, bytes);

            print("yami........");
            // Unlike Remove_Grey, this path does not update the level's thumbnail on the Home
            // list.
            SceneManager.LoadScene(0);
            Home.o.Loading_panel.SetActive(false);
            Home.o.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
