/*
 * Runs the coloring screen. Start registers this instance as o, empties the color and tile lists,
 * starts readImage.Read as a coroutine and hides two children of CreateUI.o. Update turns a held,
 * nearly still press into swipe coloring. Select and UnSelect highlight the tiles tagged with a
 * color number and resize that color's button. Back and OnApplicationPause save
 * Manager.o.grayScaleImage as a PNG and refresh the thumbnail for whichever CreateUI category flag
 * is set, while ResetRoutine restores the unpainted image and recounts progress per color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class GameUi : MonoBehaviour

{
    public GameObject gamePlayPanel, screenShotPanel, screenShot, rateUsPanel, loading, instruction;
    public ReadImage readImage;
    /// <summary>
    /// Indexed by color number minus one, matching the 1-based numbers passed to Select and stored
    /// in each tile's colorNumber.
    /// </summary>
    public List<GameObject> colorButtons;
    public List<Color> colors;
    /// <summary>
    /// Zero means no color is selected; UnSelect does nothing while it is zero, and real selections
    /// start at 1.
    /// </summary>
    public int selectedColor;
    /// <summary>
    /// Counts the colors whose filled-tile total equals their total tile count, recomputed from
    /// zero by ResetRoutine.
    /// </summary>
    public int numOfColorsCompletelyFilled;
    /// <summary>
    /// Both count lists are indexed by colorNumber minus one; ResetRoutine treats a color as
    /// complete when the two entries are equal.
    /// </summary>
    public List<int> totalTilesOfEachColor;
    public List<int> tilesFilledOfEachColor;
    public ColoringType coloringType;
    public List<Tile> tiles;
    /// <summary>
    /// Update reads the press state, the press start time and screen position, and the selected
    /// object from these fields to decide when a hold becomes a swipe.
    /// </summary>
    public bool isMouseDown;
    public float mouseDownTime;
    public Vector3 mouseDownPosition;
    public GameObject selected;
    public GameObject linedTiles;
    public GameObject tilesParent, numberParent;
    public GameObject image;
    public SpriteRenderer FadingAnimation;

    public Camera cam;

    /// <summary>
    /// Set in Start to the running GameUi, so it stays unset until that Start has run.
    /// </summary>
    public static GameUi o;

    private Sprite s;
    /// <summary>
    /// Holds the texture rebuilt from the PNG most recently saved by Back or OnApplicationPause.
    /// </summary>
    private Texture2D screenTexture;


    private void Start()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
        }
        // GetInt returns 0 for a missing key, so this stores 1 on the first run and leaves any
        // other stored value alone.
        if (PlayerPrefs.GetInt("video") == 0)
        {
            PlayerPrefs.SetInt("video", 1);
        }
        o = this;
        selectedColor = 0;
        colors = new List<Color>();
        tiles = new List<Tile>();
        coloringType = ColoringType.click;
        // Runs as a coroutine, so reading continues over later frames after Start returns, into
        // the lists that were just emptied.
        StartCoroutine(readImage.Read());
        CreateUI.o.transform.GetChild(1).gameObject.SetActive(false);
        CreateUI.o.transform.GetChild(0).gameObject.SetActive(false);
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so Back, and its file write, repeats for
        // as long as Escape stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            Back();
        }
        // A press held over 0.2 s in click mode becomes a swipe only if the pointer stayed within
        // 10 pixels. For example, a press at (100,100) that is at (104,103) after 0.25 s is 5
        // pixels away, so it switches. A larger move clears isMouseDown, so this check does not
        // run again for that press.
        if (coloringType == ColoringType.click && isMouseDown && Time.time > mouseDownTime + 0.2f)
        {
            if (Vector3.Distance(mouseDownPosition, Input.mousePosition) < 10)
            {
                coloringType = ColoringType.swipe;
                selected.AddComponent<TileAnimation>();
                VibrationManager.Vibrate(50);
            }
            else
            {
                isMouseDown = false;
            }
        }
        // Releasing the button always returns to click mode, ending any swipe.
        if (Input.GetMouseButtonUp(0))
        {
            coloringType = ColoringType.click;
            isMouseDown = false;
        }

    }

    /// <summary>
    /// n is a 1-based color number and is also the tag name of its tiles. UnSelect runs first, so
    /// the previous color's tiles turn white again and its button regains its size before this
    /// color is highlighted. The division by 1.5 here is undone by UnSelect's multiplication, so n
    /// must lie between 1 and colorButtons.Count.
    /// </summary>
    public void Select(int n)
    {
        UnSelect();
        // Every object with this tag needs a Tile and a SpriteRenderer; tiles already colored keep
        // their color and are not greyed.
        GameObject[] colors = GameObject.FindGameObjectsWithTag(n.ToString());
        print(colors.Length);
        for (int i = 0; i < colors.Length; i++)
        {
            if (!colors[i].GetComponent<Tile>().isColored)
            {
                colors[i].GetComponent<SpriteRenderer>().color = Color.grey;
            }
        }
        selectedColor = n;
        colorButtons[selectedColor - 1].GetComponent<RectTransform>().sizeDelta /= 1.5f;
    }
    public void UnSelect()
    {
        if (selectedColor > 0)
        {
            GameObject[] colors = GameObject.FindGameObjectsWithTag(selectedColor.ToString());
            for (int i = 0; i < colors.Length; i++)
            {
                if (!colors[i].GetComponent<Tile>().isColored)
                {
                    colors[i].GetComponent<SpriteRenderer>().color = Color.white;
                }
            }
            colorButtons[selectedColor - 1].GetComponent<RectTransform>().sizeDelta *= 1.5f;
            selectedColor = 0;
        }
    }
    /// <summary>
    /// Saves painting progress for the first category flag set, checked in the order two, one,
    /// three, four. If none is set, nothing is saved. The gray image is encoded to PNG and written
    /// to persistentDataPath, then decoded into a new texture; LoadImage resizes it to the PNG's
    /// size. Sprites built from that texture replace the category's stored sprite and its menu
    /// thumbnail.
    /// </summary>
    public void Back()
    {
        if (CreateUI.o.two)
        {
            // Category two's files are offset by 300, so level 5 is saved as "305.png"; category
            // three uses an offset of 600.
            int no = 300 + Manager.o.levelNo;

            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, no + ".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            CreateUI.o.grayScaleSprites1[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            CreateUI.o.content1.transform.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
        }
        else if (CreateUI.o.one)
        {
            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            CreateUI.o.grayScaleSprites[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            CreateUI.o.content.transform.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
        }
        else if (CreateUI.o.three)
        {
            int no = 600 + Manager.o.levelNo;

            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, no + ".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            CreateUI.o.grayScaleSprites2[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            CreateUI.o.content2.transform.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));           
        }
        else if (CreateUI.o.four)
        {
            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + "newdaily" + ".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            // Levels below grayScaleSprites3.Length go into that array, and the rest go into
            // dailyGrayScale at the remaining offset. For example, with a length of 20, level 23
            // goes to dailyGrayScale[3].
            if (Manager.o.levelNo < CreateUI.o.grayScaleSprites3.Length)
            {
                CreateUI.o.grayScaleSprites3[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            }
            else {
                CreateUI.o.dailyGrayScale[Manager.o.levelNo - CreateUI.o.grayScaleSprites3.Length] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            }
            // content3 lists levels in reverse order, so with 25 children level 23 maps to child
            // 1.
            CreateUI.o.content3.transform.GetChild(CreateUI.o.content3.transform.childCount-1 - Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            // The picture-of-the-day tab is refreshed only when the level is that day's image, at
            // grayScaleSprites3.Length plus the stored PicOfDay value.
            if (Manager.o.levelNo == CreateUI.o.grayScaleSprites3.Length + PlayerPrefs.GetInt("PicOfDay"))
            {
                CreateUI.o.picOfDayTab.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
                
            }
        }
    }
    public void Reset()
    {
        StartCoroutine(ResetRoutine());
    }
    /// <summary>
    /// Restores the unpainted gray image for the current category and overwrites the level's save
    /// file with it. It then sets that image on Manager.o and on the displayed image. After one
    /// yield it re-checks every tile marked colored and rebuilds the per-color counts and
    /// completion marks.
    /// </summary>
    IEnumerator ResetRoutine()
    {
        print(Manager.o.levelNo);
        if (CreateUI.o.two)
        {
            int no = 300 + Manager.o.levelNo;
            // Resources path is folder/name-name, so level 5 in category two loads
            // "grayscaleimages1/305-305".
            s = Resources.Load<Sprite>("grayscaleimages1/" + no + "-" + no);
            byte[] bytes1 = s.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, no + ".png");
            File.WriteAllBytes(filePath, bytes1);
            var bytes = File.ReadAllBytes(filePath);
            var tex = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            tex.LoadImage(bytes);
            tex.Apply();
            Manager.o.grayScaleImage = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

            image.GetComponent<SpriteRenderer>().sprite = Manager.o.grayScaleImage;
        }
        else if (CreateUI.o.one)
        {
            s = Resources.Load<Sprite>("Topgrayscaleimages/" + Manager.o.levelNo + "-" + Manager.o.levelNo);
            byte[] bytes1 = s.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
            File.WriteAllBytes(filePath, bytes1);
            var bytes = File.ReadAllBytes(filePath);
            var tex = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            tex.LoadImage(bytes);
            tex.Apply();
            Manager.o.grayScaleImage = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

            image.GetComponent<SpriteRenderer>().sprite = Manager.o.grayScaleImage;
        }
       
        else if (CreateUI.o.three)
        {
            int no = 600 + Manager.o.levelNo;
            s = Resources.Load<Sprite>("grayscaleimages2/" + no + "-" + no);
            byte[] bytes1 = s.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, no + ".png");
            File.WriteAllBytes(filePath, bytes1);
            var bytes = File.ReadAllBytes(filePath);
            var tex = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            tex.LoadImage(bytes);
            tex.Apply();
            Manager.o.grayScaleImage = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

            image.GetComponent<SpriteRenderer>().sprite = Manager.o.grayScaleImage;
        }
        else if (CreateUI.o.four)
        {
            if (Manager.o.levelNo < CreateUI.o.grayScaleSprites3.Length)
            {
                s = Resources.Load<Sprite>("Dailygrayscaleimages/" + Manager.o.levelNo + "-" + Manager.o.levelNo);
            }
            else {
                // Daily levels past the built-in sprites have no Resources asset, so their clean
                // copy is read from "<levelNo>dailyDup.png". LoadImage replaces the 1x1
                // placeholder size with the PNG's real size.
                string filePath = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + "dailyDup.png");
                var bytes = File.ReadAllBytes(filePath);
                var nulltex = new Texture2D(1, 1, TextureFormat.RGB24, true);
                nulltex.LoadImage(bytes);
                nulltex.Apply();
                s = Sprite.Create(nulltex, new Rect(0, 0, nulltex.width, nulltex.height), new Vector2(0.5f, 0.5f));              
            }
            byte[] bytes1 = s.texture.EncodeToPNG();
            // The same "newdaily" file name Back writes, so the reset image overwrites the saved
            // progress for this level.
            string filePath2 = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + "newdaily" + ".png");
            File.WriteAllBytes(filePath2, bytes1);
            var bytes2 = File.ReadAllBytes(filePath2);
            var tex = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            tex.LoadImage(bytes2);
            tex.Apply();
            Manager.o.grayScaleImage = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

            image.GetComponent<SpriteRenderer>().sprite = Manager.o.grayScaleImage;
        }
        // A zero-second wait still yields, so the tile rebuild runs on a later frame, after the
        // new sprite is assigned.
        yield return new WaitForSeconds(.0f);
        numOfColorsCompletelyFilled = 0;
        for (int i = 0; i < tilesFilledOfEachColor.Count; i++)
        {
            tilesFilledOfEachColor[i] = 0;
        }
        // Only tiles currently marked colored are checked. Each one's pixel in the colored image
        // is compared with the same pixel in the restored gray image, and every channel must match
        // within 0.01.
        for (int i = 0; i < tiles.Count; i++)
        {
            if (tiles[i].isColored)
            {

                Color cc = Manager.o.coloredImage.texture.GetPixel(tiles[i].x, tiles[i].y);
                Color gc = Manager.o.grayScaleImage.texture.GetPixel(tiles[i].x, tiles[i].y);
                if (Mathf.Abs(gc.r - cc.r) < .01f && Mathf.Abs(gc.g - cc.g) < .01f && Mathf.Abs(gc.b - cc.b) < .01f && Mathf.Abs(gc.a - cc.a) < .01f)
                {
                    // A pixel that still matches keeps the tile colored and adds one to its
                    // color's filled count.
                    tiles[i].rend.color = cc;
                    tiles[i].isColored = true;
                    o.tilesFilledOfEachColor[tiles[i].colorNumber - 1]++;
                }
                else
                {
                    // Otherwise the tile is reverted: grey if its color is selected, white if not.
                    // Its number label comes back only while the camera's orthographicSize is
                    // below 55.
                    if (selectedColor == tiles[i].colorNumber)
                    {
                        tiles[i].rend.color = Color.grey;
                    }
                    else
                    {
                        tiles[i].rend.color = Color.white;
                    }
                    tiles[i].isColored = false;
                    if (cam.orthographicSize < 55)
                    {
                        tiles[i].text.text = tiles[i].colorNumber.ToString();
                    }

                }
            }
        }
        // A color counts as complete when its filled count equals its total. Its button's second
        // child is then shown and it adds to numOfColorsCompletelyFilled. A color with a total of
        // 0 and a filled count of 0 also counts as complete.
        for (int j = 0; j < totalTilesOfEachColor.Count; j++)
        {
            if (totalTilesOfEachColor[j] == tilesFilledOfEachColor[j])
            {
                o.colorButtons[j].transform.GetChild(1).gameObject.SetActive(true);
                o.numOfColorsCompletelyFilled++;
            }
            else
            {
                o.colorButtons[j].transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }
    public void CallRateUs()
    {
        rateUsPanel.SetActive(true);
    }
    /// <summary>
    /// Opens the store page and records the "rateus" preference as 1 before closing the panel.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://itunes.apple.com/us/app/pixeldot-number-color-coloring/id1326511020?mt=8");
        PlayerPrefs.SetInt("rateus", 1);
        rateUsPanel.SetActive(false);
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=BraneMex");

    }
    /// <summary>
    /// Repeats Back's save and thumbnail refresh with the same file names and array indices, so a
    /// change to either method has to be matched in the other.
    /// </summary>
    void OnApplicationPause()
    {
        if (CreateUI.o.two)
        {
            int no = 300 + Manager.o.levelNo;

            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, no+".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            CreateUI.o.grayScaleSprites1[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            CreateUI.o.content1.transform.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
        }
        else if (CreateUI.o.one)
        {
            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + ".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            CreateUI.o.grayScaleSprites[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            CreateUI.o.content.transform.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
        }
        else if (CreateUI.o.three)
        {
            int no = 600 + Manager.o.levelNo;

            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, no+".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            CreateUI.o.grayScaleSprites2[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            CreateUI.o.content2.transform.GetChild(Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));  
        }
        else if (CreateUI.o.four)
        {
            byte[] bytes1 = Manager.o.grayScaleImage.texture.EncodeToPNG();
            string filePath = Path.Combine(Application.persistentDataPath, Manager.o.levelNo + "newdaily"+ ".png");
            File.WriteAllBytes(filePath, bytes1);
            screenTexture = new Texture2D(Manager.o.coloredImage.texture.width, Manager.o.coloredImage.texture.height, TextureFormat.RGB24, true);
            screenTexture.LoadImage(bytes1);
            screenTexture.Apply();
            if (Manager.o.levelNo < CreateUI.o.grayScaleSprites3.Length)
            {
                CreateUI.o.grayScaleSprites3[Manager.o.levelNo] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                CreateUI.o.dailyGrayScale[Manager.o.levelNo - CreateUI.o.grayScaleSprites3.Length] = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            }
            CreateUI.o.content3.transform.GetChild(CreateUI.o.content3.transform.childCount-1 - Manager.o.levelNo).GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));
            if (Manager.o.levelNo == CreateUI.o.grayScaleSprites3.Length + PlayerPrefs.GetInt("PicOfDay"))
            {
                CreateUI.o.picOfDayTab.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = Sprite.Create(screenTexture, new Rect(0, 0, screenTexture.width, screenTexture.height), new Vector2(0.5f, 0.5f));

            }
        }

    }

   
}
