/*
 * Builds and runs the main menu: a single persistent canvas with four scrollable picture
 * categories, each a grid of grayscale thumbnail buttons. check_prefabs polls the active category
 * flag and the scroll position, moves a per-category PlayerPrefs stage key forward, and starts a
 * loader for the next batch of 100 pictures. Each loader reads colored sprites from Resources,
 * prefers a grayscale PNG cached under persistentDataPath over the bundled one, then calls Create
 * to place the new buttons. The fourth, daily category also shows pictures listed by a JSON web
 * request, downloads and caches them as files, and drives a picture-of-the-day entry. Every button
 * ends in PlayLevel, which passes the chosen sprite pair to Manager.o and loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

using UnityEngine.SceneManagement;


public class CreateUI : MonoBehaviour
{
    //Variables for Game Start
    public GameObject buttonPrefab;
    /// <summary>
    /// Replaced with a 300-slot array by loadTopSaveImages and filled 100 slots per stage;
    /// PlayLevel indexes it directly by button number while one is set.
    /// </summary>
    public Sprite[] coloredSprites;//Top images unity
    /// <summary>
    /// Same index as coloredSprites; entries are built from "&lt;index&gt;.png" in
    /// persistentDataPath, numbers 0–299, kept apart from the animal (300–599) and flower (600–899)
    /// file numbers.
    /// </summary>
    public Sprite[] grayScaleSprites;
    public Sprite[] defaultGraySprites;
    /// <summary>
    /// Slot = resource number minus 300, so resource 300 is slot 0 and button 0 of the animals
    /// grid.
    /// </summary>
    public Sprite[] coloredSprites1;//animals images unity
    public Sprite[] grayScaleSprites1;
    /// <summary>
    /// Slot = resource number minus 600; its grayscale partner below follows the same offset.
    /// </summary>
    public Sprite[] coloredSprites2;//Flowerimages unity
    public Sprite[] grayScaleSprites2;
    /// <summary>
    /// Sized in the inspector rather than in code; its Length is the offset where server pictures
    /// start, both in daily level numbers and in "&lt;n&gt;newdaily.png" file names.
    /// </summary>
    public Sprite[] coloredSprites3;//Daily images unity
    public Sprite[] grayScaleSprites3;

    /// <summary>
    /// Allocated by loadServerImages with one slot per server URL; a slot stays null until its file
    /// is read or its download is saved, which loadingPicOfDayTab waits for.
    /// </summary>
    public Sprite[] dailyGrayScale;
    public Sprite[] dailyColored;

    /// <summary>
    /// Scroll content of the first category; Create sets its height and parents buttons to it, and
    /// check_prefabs reads its world y to decide when to load the next batch.
    /// </summary>
    public RectTransform content;
    /// <summary>
    /// Content for the animals grid; the flower and daily contents follow the same pattern.
    /// </summary>
    public RectTransform content1;
    public RectTransform content2;
    public RectTransform content3;
    /// <summary>
    /// Singleton set by the first instance to run Start; later copies are destroyed there.
    /// </summary>
    public static CreateUI o;
    /// <summary>
    /// Running placement cursor shared by every batch: later batches continue from where the
    /// previous one stopped, so batches must be built in stage order and nothing else may move it
    /// in between.
    /// </summary>
    Vector3 positionToCreate;
    public Button[] btn;
    /// <summary>
    /// Exactly one of these four flags is true at a time, set by the *_cata methods; they select
    /// which category check_prefabs loads and which arrays PlayLevel reads.
    /// </summary>
    public bool one;
    public bool two;
    public bool three;
    public bool four;
    public GameObject[] scrollview;
    public static int a;
    /// <summary>
    /// Tab images in pairs: tab k shows sp_btn[2k] when selected and sp_btn[2k + 1] otherwise.
    /// </summary>
    public Sprite[] sp_btn;
    public GameObject loading_screen;
    public GameObject picOfDayBtn;
    public GameObject picOfDayTab;
    public GameObject RemoveAdsPanel;
    public GameObject removeAdsBtn;
    /// <summary>
    /// Stays null until LoadPicOfDay has a sprite; waitToLoadPicOfDay polls it.
    /// </summary>
    Sprite loadingPicOfDay;
    /// <summary>
    /// Index 1 is used on screens wider than 1300 pixels, index 0 otherwise.
    /// </summary>
    public Sprite[] bgSprite;
   

    //Variables From New Image Files
    NewImageData newimagedata;
    string serverPath;
    string jSonString;
    bool isImagesLoaded;
    /// <summary>
    /// Set by Refresh so that the next ReadJson to finish also runs RefreshDailyTab.
    /// </summary>
    bool isServerRefresh;
    bool isPicOfDayReady;
    /// <summary>
    /// Staging slots per server index: a download coroutine fills a slot, then its waiter saves it
    /// to a file and builds the final sprite in dailyColored or dailyGrayScale.
    /// </summary>
    Sprite[] loadingColoredImage;
    Sprite[] loadingGrayScaleImage;
    LitJson.JsonData jsonImages;

    public Image tesTImg;

    //FUNCTIIONS FOR GAME START
    private void Start()
    {
       
        // Only the first menu instance initialises; the else branch handles copies created when
        // scene 0 loads again.
        if (o == null)
        {
        

            o = this;
            // The menu outlives scene changes, so its arrays, loaded batches and flags are still
            // there when the player returns from a level.
            DontDestroyOnLoad(gameObject);
            // Screen.width is in pixels, so the background choice depends on device resolution,
            // not on aspect ratio.
            if (Screen.width > 1300)
            {
                o.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = bgSprite[1];
            }
            else
            {
                o.gameObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = bgSprite[0];
            }
            // Gives Manager a handle to this canvas; ReloadMenu later goes back through Manager.o.
            Manager.o.mainMenuCanvas = gameObject;

            // The keys read here are the only ones that survive the DeleteAll below; missing ones
            // are written back with their defaults, so a fresh install stores PicOfDay as -1.
            int availableServerImages = PlayerPrefs.GetInt("AvailableServerImages", 0);
            int PicOfDay = PlayerPrefs.GetInt("PicOfDay", -1);
            int rateus = PlayerPrefs.GetInt("rateus",0);
            int instruction = PlayerPrefs.GetInt("instruction", 0);
            int removeads = PlayerPrefs.GetInt("RemoveAds", 0);
            // Wiping everything else clears the stage keys Images, animals, flowers and daily, so
            // every launch rebuilds each grid from stage 0 and reloads pictures from the cache
            // files.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("RemoveAds", removeads);
            PlayerPrefs.SetInt("AvailableServerImages", availableServerImages);
            PlayerPrefs.SetInt("PicOfDay", PicOfDay);  
            PlayerPrefs.SetInt("rateus", rateus);//SETTING RATE US IN GAME ONCE ONLY
            PlayerPrefs.SetInt("instruction", instruction);//SETTING INSTRUCTIONS IN GAME



            // A past purchase hides the button on every launch because RemoveAds is one of the
            // kept keys.
            if (PlayerPrefs.GetInt("RemoveAds") == 1)
            {
                removeAdsBtn.SetActive(false);
            }

            // Must exist before ReadJson runs, since that coroutine writes straight into its
            // arrays.
            newimagedata = new NewImageData();


            // Runs alongside everything below; StartGame does not go on until this has assigned
            // the URL arrays.
            StartCoroutine(ReadJson());
           
            // Same tab state as first_cata: tab 0 selected, the others in their unselected images.
            btn[0].GetComponent<Image>().sprite = sp_btn[0];
            btn[1].GetComponent<Image>().sprite = sp_btn[3];
            btn[2].GetComponent<Image>().sprite = sp_btn[5];
            btn[3].GetComponent<Image>().sprite = sp_btn[7];
            one = true;
            two = false;
            three = false;
            four = false;

            scrollview[0].SetActive(true);
            scrollview[1].SetActive(false);
            scrollview[2].SetActive(false);
            scrollview[3].SetActive(false);

            print("UICALLED");

            // Starts the wait-then-load chain; the first grid is built only after the server list
            // (or the offline count) is known.
            StartCoroutine(StartGame());
        }
        else
        {
            // The kept menu's first child is shown again before this duplicate removes itself.
            o.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Destroy(gameObject);
        }

        
    }

    /// <summary>
    /// Polls every 0.15 s by starting a fresh copy of itself until coloredImagesUrl is assigned,
    /// which ReadJson does on both the online and the offline path.
    /// </summary>
    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(0.15f);

        if (newimagedata.coloredImagesUrl == null)
        {
            StartCoroutine(StartGame());
        }
       
       

        else
        {
            // After Start's wipe the key is missing, so this runs once per launch, sets stage 0
            // and starts the one check_prefabs polling loop.
            if (PlayerPrefs.GetInt("Images", -1) == -1)
            {
                PlayerPrefs.SetInt("Images", 0);
                StartCoroutine(check_prefabs());

            }

            // Only keys that already exist are set to 0; missing ones stay missing, which
            // PlayerPrefs.GetInt without a default also reads as 0, so check_prefabs treats both
            // as stage 0.
            if (PlayerPrefs.GetInt("animals", -1) != -1)
            {
                PlayerPrefs.SetInt("animals", 0);

            }
            if (PlayerPrefs.GetInt("flowers", -1) != -1)
            {
                PlayerPrefs.SetInt("flowers", 0);

            }
            if (PlayerPrefs.GetInt("daily", -1) != -1)
            {
                PlayerPrefs.SetInt("daily", 0);

            }

        }



    }

    void Update()
    {
        // The object persists into other scenes, so Escape quits the app only while scene 0 is
        // active.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }

    }
    //Coroutine from First slider scene
    IEnumerator Create()
    {
        // Builds one batch of buttons for the first branch whose stage and category flag match,
        // which is the batch a loader has just filled. In every branch buttons go three per row at
        // x = -160, 0 and 160, and a new row 160 lower starts whenever i % 3 == 0.
        yield return new WaitForSeconds(0);
        if (PlayerPrefs.GetInt("Images") == 1 && one)
        {
            // Height for 35 rows: 35 * 160 + 75 = 5675 units, enough for the 34 rows that 100
            // buttons need.
            content.sizeDelta = new Vector2(content.sizeDelta.x, 35 * 160 + 75);

            // The camera x is overwritten by the loop before use; y starts at 80, so the first row
            // lands at 80 - 160 = -80.
            positionToCreate = Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0, 0));
            positionToCreate.y = 80;
            // Trace: i = 0 gives (-160, -80), i = 1 gives (0, -80), i = 2 gives (160, -80), and i
            // = 3 starts the next row at (-160, -240).
            for (int i = 0; i < 100; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites[i];
                // A per-iteration copy, so each button's lambda keeps its own number instead of
                // the loop variable's final value.
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index)); ;
            }
        }
        else if (PlayerPrefs.GetInt("Images") > 1 && one)
        {
            // Images 2 and 3: the second and the third hundred, each making the list longer.
            int first = (PlayerPrefs.GetInt("Images") - 1) * 100;
            // Worked heights: stage 2 gives first = 100 and 67 * 160 + 75 = 10795; stage 3 gives
            // first = 200 and 100 * 160 + 75 = 16075.
            content.sizeDelta = new Vector2(content.sizeDelta.x, (first == 100 ? 67 : 100) * 160 + 75);
            // The cursor keeps its value from the previous batch, and i keeps counting from first,
            // so the column still follows i % 3 across the batch boundary.
            positionToCreate.y = positionToCreate.y - 10;
            for (int i = first; i < first + 100; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
            }
        }
        else if (PlayerPrefs.GetInt("animals") == 1 && two)
        {
            print("animalssssss");
            // The animals grid gets its full 100-row height (16075) with the first batch, so the
            // later animal batches do not resize it.
            content1.sizeDelta = new Vector2(content.sizeDelta.x, 100 * 160 + 75);

            positionToCreate = Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0, 0));
            // Starting at 60 puts the first row at -100.
            positionToCreate.y = 60;
            for (int i = 0; i < 100; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content1.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites1[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
            }
        }
        else if (PlayerPrefs.GetInt("animals") == 2 && two)
        {
            print("animalssssss");
            // No reset of positionToCreate here: the batch hangs below the last animal row, so the
            // cursor must not be moved by another grid in between.
            positionToCreate.y = positionToCreate.y - 10;
            for (int i = 100; i < 200; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content1.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites1[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index)); ;
            }
        }
        else if (PlayerPrefs.GetInt("animals") == 3 && two)
        {
            print("animalssssss");
            // Moving the stage to 4 matches no branch here or in check_prefabs, so this last
            // animal batch is not built again by a later Create call.
            PlayerPrefs.SetInt("animals", 4);
            positionToCreate.y = positionToCreate.y - 10;
            for (int i = 200; i < 300; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content1.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites1[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index)); ;
            }
        }
        else if (PlayerPrefs.GetInt("flowers") == 1 && three)
        {
            print("flowerrrrrrrr");
            // Same fixed 100-row height as the animals grid, set once with the first flower batch.
            content2.sizeDelta = new Vector2(content.sizeDelta.x, 100 * 160 + 75);

            positionToCreate = Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0, 0));
            positionToCreate.y = 60;
            for (int i = 0; i < 100; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content2.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites2[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
            }
        }
        else if (PlayerPrefs.GetInt("flowers") == 2 && three)
        {
            print("flowerrrrrrrr");
            positionToCreate.y = positionToCreate.y - 10;
            for (int i = 100; i < 200; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content2.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites2[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
            }
        }
        else if (PlayerPrefs.GetInt("flowers") == 3 && three)
        {
            print("flowerrrrrrrr");
            positionToCreate.y = positionToCreate.y - 10;
            // Stage 4 closes the flower chain the same way animals does.
            PlayerPrefs.SetInt("flowers", 4);
            for (int i = 200; i < 300; i++)
            {
                if (i % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if (i % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content2.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites2[i];
                int index = i;
                inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
            }
        }

        else if (PlayerPrefs.GetInt("daily") == 1 && four)
        {
            // Height grows with the server list: with 6 URLs, (102 + 6) / 3 = 36 rows, so 36 * 160
            // + 75 = 5835 units.
            content3.sizeDelta = new Vector2(content3.sizeDelta.x, ((102 + newimagedata.coloredImagesUrl.Length) / 3 * 160 + 75));

            positionToCreate = Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0, 0));
            positionToCreate.y = 60;
            // Counts from the highest level number down so the newest server picture becomes child
            // 0 (top-left). Placement uses the reversed count total - 1 - i, so the layout still
            // runs left to right. Example with 100 bundled and 6 server pictures: i runs 105 to 0,
            // child 0 is server index 5, child 5 is server index 0, child 6 is bundled picture 99.
            for (int i = (coloredSprites3.Length + newimagedata.coloredImagesUrl.Length - 1); i >= 0; i--)
            {
                if ((coloredSprites3.Length + newimagedata.coloredImagesUrl.Length - 1 - i) % 3 == 0)
                {
                    positionToCreate.y = positionToCreate.y - 160;
                    positionToCreate.x = -160;

                }
                else if ((coloredSprites3.Length + newimagedata.coloredImagesUrl.Length - 1 - i) % 3 == 1)
                {
                    positionToCreate.x = 0;
                }
                else
                {
                    positionToCreate.x = 160;
                }
                GameObject inst = Instantiate(buttonPrefab);
                inst.transform.SetParent(content3.transform);
                inst.GetComponent<RectTransform>().localPosition = positionToCreate;
                inst.transform.localScale = Vector3.one;
                // Bundled pictures get their sprite and click now; server slots start with a
                // hidden image and no listener until loadServerImages or waitToLoadGrayScaleImages
                // fills child (URL count - 1 - server index).
                if (i < coloredSprites3.Length)
                {
                    inst.transform.GetChild(0).GetComponent<Image>().sprite = grayScaleSprites3[i];
                    int index = i;
                    inst.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
                }
               
                else
                {
                    inst.transform.GetChild(0).GetComponent<Image>().enabled = false;
                }
            }

            // Server pictures need the placeholder children above, so they are loaded only after
            // this grid exists.
            StartCoroutine(loadServerImages());
        }


    }


    /// <summary>
    /// First animal batch: allocates both 300-slot arrays and maps resources 300–399 to slots 0–99.
    /// The later animal loaders write into these same arrays, so this one has to run first, which
    /// check_prefabs's stage order guarantees.
    /// </summary>
    public IEnumerator loadSaveImages()
    {
        yield return new WaitForSeconds(0f);
        coloredSprites1 = new Sprite[300];
        grayScaleSprites1 = new Sprite[300];

        for (int i = 300; i < 400; i++)
        {
            // A bundled colored sprite must exist for every number in the range; its size also
            // sizes the texture built below.
            Sprite s = Resources.Load<Sprite>("coloredimages1/" + (i));
            string nm = s.name;
            coloredSprites1[i - 300] = s;
        }
        for (int i = 300; i < 400; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            // Whatever PNG sits at this path wins over the bundled grayscale sprite.
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                // LoadImage resizes the texture to the PNG's own size, so the starting size and
                // format only matter until the bytes are loaded.
                Texture2D tex = new Texture2D(coloredSprites1[i - 300].texture.width, coloredSprites1[i - 300].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites1[i - 300] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("grayscaleimages1/" + (i) + "-" + (i));


                // Encoding needs the bundled texture to be imported as readable.
                byte[] bytes = s.texture.EncodeToPNG();


                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                // The file is written and then read back, so on the first run the sprite comes
                // from the same file bytes that later launches read.
                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites1[i - 300] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        // Create runs only after all 100 slots are filled, so it reads the arrays without null
        // checks.
        StartCoroutine(Create());
    }
    /// <summary>
    /// Second animal batch: resources 400–499 into slots 100–199 of the arrays allocated by
    /// loadSaveImages.
    /// </summary>
    public IEnumerator loadSaveImages1()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 400; i < 500; i++)
        {
            Sprite s = Resources.Load<Sprite>("coloredimages1/" + (i));
            string nm = s.name;
            coloredSprites1[i - 300] = s;
        }
        for (int i = 400; i < 500; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites1[i - 300].texture.width, coloredSprites1[i - 300].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites1[i - 300] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("grayscaleimages1/" + (i) + "-" + (i));


                byte[] bytes = s.texture.EncodeToPNG();


                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites1[i - 300] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        StartCoroutine(Create());
    }
    /// <summary>
    /// Third animal batch: resources 500–599 into slots 200–299.
    /// </summary>
    public IEnumerator loadSaveImages2()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 500; i < 600; i++)
        {
            Sprite s = Resources.Load<Sprite>("coloredimages1/" + (i));
            string nm = s.name;
            coloredSprites1[i - 300] = s;
        }
        for (int i = 500; i < 600; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites1[i - 300].texture.width, coloredSprites1[i - 300].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites1[i - 300] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("grayscaleimages1/" + (i) + "-" + (i));


                byte[] bytes = s.texture.EncodeToPNG();


                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites1[i - 300] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        StartCoroutine(Create());
    }
    /// <summary>
    /// First batch of the first category: allocates both 300-slot arrays; resource and file numbers
    /// equal slot numbers 0–99.
    /// </summary>
    public IEnumerator loadTopSaveImages()
    {
        yield return new WaitForSeconds(0f);
        coloredSprites = new Sprite[300];
        grayScaleSprites = new Sprite[300];

        for (int i = 0; i < 100; i++)
        {
            Sprite s = Resources.Load<Sprite>("Topcoloredimages/" + (i));
            string nm = s.name;
            coloredSprites[i] = s;
        }
        for (int i = 0; i < 100; i++)
        {

            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites[i].texture.width, coloredSprites[i].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("Topgrayscaleimages/" + (i) + "-" + (i));

                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        StartCoroutine(Create());
    }

    /// <summary>
    /// Second batch of the first category, slots 100–199, in the arrays loadTopSaveImages
    /// allocated.
    /// </summary>
    public IEnumerator loadTopSaveImages1()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 100; i < 200; i++)
        {
            Sprite s = Resources.Load<Sprite>("Topcoloredimages/" + (i));
            string nm = s.name;
            coloredSprites[i] = s;
        }
        for (int i = 100; i < 200; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites[i].texture.width, coloredSprites[i].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("Topgrayscaleimages/" + (i) + "-" + (i));

                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        StartCoroutine(Create());
    }

    /// <summary>
    /// Third batch of the first category, slots 200–299.
    /// </summary>
    public IEnumerator loadTopSaveImages2()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 200; i < 300; i++)
        {
            Sprite s = Resources.Load<Sprite>("Topcoloredimages/" + (i));
            string nm = s.name;
            coloredSprites[i] = s;
        }
        for (int i = 200; i < 300; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites[i].texture.width, coloredSprites[i].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("Topgrayscaleimages/" + (i) + "-" + (i));

                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }
        StartCoroutine(Create());
    }

    /// <summary>
    /// First flower batch: allocates both 300-slot arrays and maps resources 600–699 to slots 0–99.
    /// </summary>
    public IEnumerator loadSaveImages200()
    {
        yield return new WaitForSeconds(0f);
        coloredSprites2 = new Sprite[300];
        grayScaleSprites2 = new Sprite[300];

        for (int i = 600; i < 700; i++)
        {
            Sprite s = Resources.Load<Sprite>("coloredimages2/" + (i));
            string nm = s.name;
            coloredSprites2[i - 600] = s;
        }
        for (int i = 600; i < 700; i++)
        {

            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites2[i - 600].texture.width, coloredSprites2[i - 600].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites2[i - 600] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("grayscaleimages2/" + (i) + "-" + (i));

                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites2[i - 600] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        StartCoroutine(Create());
    }

    /// <summary>
    /// Second flower batch, resources 700–799 into slots 100–199.
    /// </summary>
    public IEnumerator loadSaveImages2001()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 700; i < 800; i++)
        {
            Sprite s = Resources.Load<Sprite>("coloredimages2/" + (i));
            string nm = s.name;
            coloredSprites2[i - 600] = s;
        }
        for (int i = 700; i < 800; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites2[i - 600].texture.width, coloredSprites2[i - 600].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites2[i - 600] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("grayscaleimages2/" + (i) + "-" + (i));
                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites2[i - 600] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }
        StartCoroutine(Create());
    }

    /// <summary>
    /// Third flower batch, resources 800–899 into slots 200–299.
    /// </summary>
    public IEnumerator loadSaveImages2002()
    {
        yield return new WaitForSeconds(0f);
        for (int i = 800; i < 900; i++)
        {
            Sprite s = Resources.Load<Sprite>("coloredimages2/" + (i));
            string nm = s.name;
            coloredSprites2[i - 600] = s;
        }
        for (int i = 800; i < 900; i++)
        {
            string fname = Path.Combine(Application.persistentDataPath, (i) + ".png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites2[i - 600].texture.width, coloredSprites2[i - 600].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites2[i - 600] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("grayscaleimages2/" + (i) + "-" + (i));

                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + ".png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites2[i - 600] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }
        StartCoroutine(Create());
    }

    /// <summary>
    /// Fills slots 0–99 of the inspector-sized daily arrays instead of allocating new ones, then
    /// calls Create, which builds the whole daily grid including server placeholders.
    /// </summary>
    IEnumerator loadDailyImages()
    {
        yield return new WaitForSeconds(0f);
       
        for (int i = 0; i < 100; i++)
        {
            Sprite s = Resources.Load<Sprite>("Dailyimages/" + (i));
            string nm = s.name;
            coloredSprites3[i] = s;
        }
        for (int i = 0; i < 100; i++)
        {
            // Cache names "<i>newdaily.png" share a suffix with server pictures saved as "<offset
            // + index>newdaily.png"; the two ranges stay apart while coloredSprites3 holds at
            // least 100 entries.
            string fname = Path.Combine(Application.persistentDataPath, (i) + "newdaily.png");
            if (File.Exists(fname))
            {
                byte[] bytesArray = File.ReadAllBytes(fname);

                Texture2D tex = new Texture2D(coloredSprites3[i].texture.width, coloredSprites3[i].texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites3[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Sprite s = Resources.Load<Sprite>("Dailygrayscaleimages/" + (i) + "-" + (i));
                byte[] bytes = s.texture.EncodeToPNG();
                string destination = Path.Combine(Application.persistentDataPath, (i) + "newdaily.png");

                File.WriteAllBytes(destination, bytes);

                byte[] bytesArray = File.ReadAllBytes(destination);

                Texture2D tex = new Texture2D(s.texture.width, s.texture.height, TextureFormat.RGB24, true);
                tex.LoadImage(bytesArray);
                tex.Apply();
                grayScaleSprites3[i] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        StartCoroutine(Create());
    }

    /// <summary>
    /// For each server index, loads the cached colored and grayscale files, or starts their
    /// downloads. Grayscale pictures are put straight onto the matching placeholder child in
    /// content3. All four arrays are reallocated on every call, so sprites from an earlier call are
    /// dropped and read again from the files.
    /// </summary>
    IEnumerator loadServerImages()
    {
        yield return new WaitForSeconds(0f);

        dailyColored = new Sprite[newimagedata.coloredImagesUrl.Length];
        dailyGrayScale = new Sprite[newimagedata.coloredImagesUrl.Length];

        loadingColoredImage = new Sprite[newimagedata.coloredImagesUrl.Length];
        loadingGrayScaleImage = new Sprite[newimagedata.coloredImagesUrl.Length];

        for (int i = 0; i < newimagedata.coloredImagesUrl.Length; i++)
        {
            string destination = Path.Combine(Application.persistentDataPath, i + "dailyColored.png");

            if (File.Exists(destination))
            {
                byte[] bytesArray = File.ReadAllBytes(destination);
                // A 1x1 texture is enough because LoadImage replaces its size with the file's.
                Texture2D textureS = new Texture2D(1, 1, TextureFormat.RGB24, true);
                textureS.LoadImage(bytesArray);
                textureS.Apply();
                dailyColored[i] = Sprite.Create(textureS, new Rect(0, 0, textureS.width, textureS.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                StartCoroutine(loadJsonColoredImages(i));
            }
        }
       
        for (int i = 0; i < newimagedata.coloredImagesUrl.Length; i++)
        {
            string destination = Path.Combine(Application.persistentDataPath, i+coloredSprites3.Length + "newdaily.png");

            if (File.Exists(destination))
            {
                byte[] bytesArray = File.ReadAllBytes(destination);
                Texture2D textureS = new Texture2D(1, 1, TextureFormat.RGB24, true);
                textureS.LoadImage(bytesArray);
                textureS.Apply();
                dailyGrayScale[i] = Sprite.Create(textureS, new Rect(0, 0, textureS.width, textureS.height), new Vector2(0.5f, 0.5f));
                // Child (URL count - 1 - i) is the placeholder Create made for server index i;
                // with 6 URLs, index 0 is child 5.
                content3.gameObject.transform.GetChild(newimagedata.coloredImagesUrl.Length-1-i).gameObject.transform.GetChild(0).GetComponent<Image>().sprite = dailyGrayScale[i];
                content3.gameObject.transform.GetChild(newimagedata.coloredImagesUrl.Length-1- i).gameObject.transform.GetChild(0).GetComponent<Image>().enabled = true;
                // Level numbers for server pictures start after the bundled daily ones; PlayLevel
                // subtracts the same offset again.
                int index = i+ coloredSprites3.Length;

                content3.gameObject.transform.GetChild(newimagedata.coloredImagesUrl.Length-1- i).gameObject.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
            }
            else
            {
                StartCoroutine(loadJsonGrayScaleImages(i));
            }
        }

        // Saves the list length for the next launch: it sizes the arrays offline or after a failed
        // request, and RefreshDailyTab compares new lists against it.
        PlayerPrefs.SetInt("AvailableServerImages", newimagedata.coloredImagesUrl.Length);
    }

    /// <summary>
    /// Asks the server for the picture list when a network is reachable and fills the URL arrays;
    /// otherwise it sizes them from the saved count and leaves them empty. Either way
    /// coloredImagesUrl ends up non-null, which releases StartGame. It then starts loading the
    /// picture of the day, or shows the tab's other child when none is known.
    /// </summary>
    IEnumerator ReadJson()
    {
        int picOfDayIndex = -1;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            WWW www = new WWW("http://caldarex.example/pic_day/get_images.php");
                
            yield return www;

            LitJson.JsonData data;
            try
            {
                // A parse error is caught and turned into an empty JsonData, which is not an array
                // and so falls into the saved-count branch below.
                data = LitJson.JsonMapper.ToObject(www.text);
            }
            catch (LitJson.JsonException)
            {
                data = new LitJson.JsonData();
            }
            // A failed request or an answer that is not the list keeps the saved server pictures, as offline.
            int count = data.IsArray ? data.Count : PlayerPrefs.GetInt("AvailableServerImages");

            // The three arrays are parallel and the same length; when the answer is not a list
            // their entries stay null, so those slots can only be filled from cached files.
            newimagedata.grayScaleImagesUrl = new string[count];
            newimagedata.coloredImagesUrl = new string[count];
            newimagedata.isImgPicOfDay = new bool[count];

            for (int i = 0; data.IsArray && i < count; i++)
            {
                newimagedata.grayScaleImagesUrl[i] = data[i]["grey_pic"].ToString();
                newimagedata.coloredImagesUrl[i] = data[i]["pic"].ToString();
                // A picture counts when that field reads as the text "true"; if several match, the
                // last one wins because later matches overwrite picOfDayIndex.
                newimagedata.isImgPicOfDay[i] = data[i]["pic_of_the_day"].ToString() == "true";
                if (newimagedata.isImgPicOfDay[i])
                {
                    picOfDayIndex = i;
                }
            }
            // With no flagged picture the saved PicOfDay from an earlier launch is kept.
            if (picOfDayIndex > -1)
            {
                PlayerPrefs.SetInt("PicOfDay", picOfDayIndex);
            }
            // Only a Refresh sets this flag; at launch the daily grid is built by the normal stage
            // chain instead.
            if (isServerRefresh)
            {
                StartCoroutine(RefreshDailyTab());
            }
        }
        else
        {
            // Offline there is no picture-of-the-day flag array; the saved PicOfDay value is used
            // as is.
            yield return new WaitForSeconds(0f);


            newimagedata.grayScaleImagesUrl = new string[PlayerPrefs.GetInt("AvailableServerImages")];
            newimagedata.coloredImagesUrl = new string[PlayerPrefs.GetInt("AvailableServerImages")];
        }


        // PicOfDay is -1 only when no list has ever marked a picture.
        if (PlayerPrefs.GetInt("PicOfDay") > -1)
        {
            StartCoroutine(LoadPicOfDay());
        }
        else
        {
            picOfDayTab.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Downloads one colored server picture. Offline, or when the request reports an error, it
    /// stops there, leaving the dailyColored slot null and writing no file.
    /// </summary>
    IEnumerator loadJsonColoredImages(int imageIndex)
    {

        // Clearing the slot first lets the waiter tell this download apart from an earlier one.
        loadingColoredImage[imageIndex] = null;

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            WWW coloredUrl = new WWW(newimagedata.coloredImagesUrl[imageIndex]);
            yield return coloredUrl;
            // A failed download is neither kept nor saved, so the next start asks for it again.
            if (!string.IsNullOrEmpty(coloredUrl.error))
            {
                yield break;
            }


            // This sprite is only a carrier for the texture; the waiter rebuilds it with a centred
            // pivot from the saved file.
            loadingColoredImage[imageIndex] = Sprite.Create(coloredUrl.texture, new Rect(0, 0, coloredUrl.texture.width, coloredUrl.texture.height), new Vector2(0, 0));

            StartCoroutine(waitToLoadColoredImages(imageIndex));
        }
    }

    /// <summary>
    /// Polls every 0.2 s until the staging slot is set, then saves "&lt;index&gt;dailyColored.png",
    /// reads it back and stores the final sprite. loadServerImages finds that file on later
    /// launches, and loadingPicOfDayTab sees the slot become non-null.
    /// </summary>
    IEnumerator waitToLoadColoredImages(int imageIndex)
    {

        yield return new WaitForSeconds(0.2f);
        if (loadingColoredImage[imageIndex] == null)
        {
            StartCoroutine(waitToLoadColoredImages(imageIndex));

        }
        else
        {
            Sprite s = loadingColoredImage[imageIndex];
            byte[] bytes = s.texture.EncodeToPNG();
            string destination = Path.Combine(Application.persistentDataPath, imageIndex + "dailyColored.png");

            File.WriteAllBytes(destination, bytes);

            byte[] bytesArray = File.ReadAllBytes(destination);
            Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, true);
            tex.LoadImage(bytesArray);
            tex.Apply();
            dailyColored[imageIndex] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
    }

    /// <summary>
    /// Grayscale counterpart of loadJsonColoredImages, with the same early exit on no network or a
    /// request error.
    /// </summary>
    IEnumerator loadJsonGrayScaleImages(int imageIndex)
    {

        loadingGrayScaleImage[imageIndex] = null;

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            WWW grayScaleUrl = new WWW(newimagedata.grayScaleImagesUrl[imageIndex]);
            yield return grayScaleUrl;
            if (!string.IsNullOrEmpty(grayScaleUrl.error))
            {
                yield break;
            }


            loadingGrayScaleImage[imageIndex] = Sprite.Create(grayScaleUrl.texture, new Rect(0, 0, grayScaleUrl.texture.width, grayScaleUrl.texture.height), new Vector2(0, 0));

            StartCoroutine(waitToLoadGrayScaleImages(imageIndex));
        }

    }

    /// <summary>
    /// Saves a downloaded grayscale picture, stores the sprite in dailyGrayScale, and turns on the
    /// matching placeholder button in the daily grid with its click handler.
    /// </summary>
    IEnumerator waitToLoadGrayScaleImages(int imageIndex)
    {

        yield return new WaitForSeconds(0.2f);
        if (loadingGrayScaleImage[imageIndex] == null)
        {
            StartCoroutine(waitToLoadGrayScaleImages(imageIndex));

        }
        else
        {
            Sprite s = loadingGrayScaleImage[imageIndex];
            byte[] bytes = s.texture.EncodeToPNG();
            byte[] bytesS = s.texture.EncodeToPNG();
            
            // The file number adds the bundled count so it matches the names loadServerImages and
            // LoadPicOfDay look up: with 100 bundled pictures, server index 3 is
            // "103newdaily.png".
            string destination = Path.Combine(Application.persistentDataPath, imageIndex + coloredSprites3.Length + "newdaily.png");

            // The same PNG bytes are also written under a second name ending in "dailyDup.png".
            string picOfDayDestination = Path.Combine(Application.persistentDataPath, imageIndex + coloredSprites3.Length + "dailyDup.png");
            File.WriteAllBytes(destination, bytes);
            File.WriteAllBytes(picOfDayDestination, bytesS);

            byte[] bytesArray = File.ReadAllBytes(destination);
            Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, true);
            tex.LoadImage(bytesArray);
            tex.Apply();
            dailyGrayScale[imageIndex] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

            // Needs the placeholders from Create or UpdateDailyImage to be in place already; the
            // child index reverses the server index as in loadServerImages.
            content3.gameObject.transform.GetChild(newimagedata.coloredImagesUrl.Length - 1 - imageIndex).gameObject.transform.GetChild(0).GetComponent<Image>().sprite = dailyGrayScale[imageIndex];
            content3.gameObject.transform.GetChild(newimagedata.coloredImagesUrl.Length - 1 - imageIndex).gameObject.transform.GetChild(0).GetComponent<Image>().enabled = true;
            int index = imageIndex + coloredSprites3.Length;

            content3.gameObject.transform.GetChild(newimagedata.coloredImagesUrl.Length - 1 - imageIndex).gameObject.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
           
        }
    }

    /// <summary>
    /// After a 0.3 s wait, uses the cached grayscale file of the picture of the day if there is
    /// one, else downloads it. With no file and no network loadingPicOfDay stays null, and
    /// waitToLoadPicOfDay keeps polling every 0.2 s.
    /// </summary>
    IEnumerator LoadPicOfDay()
    {
        yield return new WaitForSeconds(0.3f);

        string picGreyDestination = Path.Combine(Application.persistentDataPath, PlayerPrefs.GetInt("PicOfDay") + coloredSprites3.Length + "newdaily.png");

        if (File.Exists(picGreyDestination))
        {
            byte[] bytesArray = File.ReadAllBytes(picGreyDestination);

            Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, true);
            tex.LoadImage(bytesArray);
            tex.Apply();
            loadingPicOfDay = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }

        else if (Application.internetReachability != NetworkReachability.NotReachable)
        {
       
                // The saved PicOfDay indexes the URL array just filled by ReadJson.
                WWW www = new WWW(newimagedata.grayScaleImagesUrl[PlayerPrefs.GetInt("PicOfDay")]);
                yield return www;
                loadingPicOfDay = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            
        }

        StartCoroutine(waitToLoadPicOfDay());
     
    }

    /// <summary>
    /// Once the sprite exists, shows it in the tab and makes both the image and the tab's second
    /// child start PlayPicOfDay. RemoveAllListeners clears handlers added by code first, so a
    /// Refresh that runs this again leaves one handler, not two.
    /// </summary>
    IEnumerator waitToLoadPicOfDay()
    {
        yield return new WaitForSeconds(0.2f);
        if (loadingPicOfDay == null)
        {
            StartCoroutine(waitToLoadPicOfDay());
        }
        else
        {
            picOfDayTab.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().sprite = loadingPicOfDay;
            picOfDayTab.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().enabled = true;
            picOfDayTab.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<Button>().onClick.RemoveAllListeners();
            picOfDayTab.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => PlayPicOfDay());

            picOfDayTab.transform.GetChild(1).gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            picOfDayTab.transform.GetChild(1).gameObject.GetComponent<Button>().onClick.AddListener(() => PlayPicOfDay());
        }
    }


    /// <summary>
    /// Switching to the daily tab first makes four true, so PlayLevel reads the daily arrays and
    /// check_prefabs starts the daily load if it has not run.
    /// </summary>
    public void PlayPicOfDay()
    {
        loading_screen.SetActive(true);
        four_cata();
        StartCoroutine(loadingPicOfDayTab());

    }

   /// <summary>
   /// Polls every 0.2 s until the daily arrays exist, the saved index is in range, and both sprites
   /// at that index are loaded, then opens that level. Example: PicOfDay 2 with 100 bundled
   /// pictures calls PlayLevel(102), which reads dailyColored[2] and dailyGrayScale[2].
   /// </summary>
   IEnumerator loadingPicOfDayTab()
    {
        yield return new WaitForSeconds(0.2f);
        if (dailyGrayScale == null)
        {
            StartCoroutine(loadingPicOfDayTab());
        }
        else if (PlayerPrefs.GetInt("PicOfDay") < dailyGrayScale.Length)
        {
            print("dailygrayscale Length");
            if (PlayerPrefs.GetInt("PicOfDay") < dailyColored.Length)
            {
                print("Coloredscale Length");
                if (dailyGrayScale[PlayerPrefs.GetInt("PicOfDay")] == null)
                {
                    StartCoroutine(loadingPicOfDayTab());
                }
                else if (dailyColored[PlayerPrefs.GetInt("PicOfDay")] == null)
                {
                    StartCoroutine(loadingPicOfDayTab());
                }
                else
                {
                    isPicOfDayReady = true;
                    PlayLevel(PlayerPrefs.GetInt("PicOfDay") + coloredSprites3.Length);
                }
            }
            
           
        }
        else
        {
            StartCoroutine(loadingPicOfDayTab());
        }
      
      
    }

    /// <summary>
    /// After a Refresh finds a longer list, grows the daily content and adds addButton new buttons
    /// at the end. It then reassigns every child: the last coloredSprites3.Length children get the
    /// bundled pictures in order, and the ones before them are hidden for loadServerImages to
    /// refill. Example with 100 bundled, 6 old and 8 new URLs: 108 children, children 8–107 are
    /// bundled 99–0, and children 0–7 become server 7–0.
    /// </summary>
    IEnumerator UpdateDailyImage(int addButton)
    {
        yield return new WaitForSeconds(0f);

        // Three extra units in the row count leave room for the buttons added below.
        content3.sizeDelta = new Vector2(content3.sizeDelta.x, ((102 + newimagedata.coloredImagesUrl.Length + 3) / 3 * 160 + 75));

        positionToCreate = Camera.main.ViewportToScreenPoint(new Vector3(0.5f, 0, 0));
        // The cursor restarts from the current child count: 106 children give 106 / 3 = 35, so y =
        // -(35 * 160 + 180) = -5780 before the first step down.
        positionToCreate.y = -(content3.transform.childCount / 3 * 160 + 180);
        for (int i = 0; i < addButton; i++)
        {
            if ((coloredSprites3.Length + newimagedata.coloredImagesUrl.Length + i) % 3 == 0)
            {
                positionToCreate.y = positionToCreate.y - 160;
                positionToCreate.x = -160;

            }
            else if ((coloredSprites3.Length + newimagedata.coloredImagesUrl.Length + i) % 3 == 1)
            {
                positionToCreate.x = 0;
            }
            else
            {
                positionToCreate.x = 160;
            }
            GameObject inst = Instantiate(buttonPrefab);
            inst.transform.SetParent(content3.transform);
            inst.GetComponent<RectTransform>().localPosition = positionToCreate;
            inst.transform.localScale = Vector3.one;

            for (int k = (content3.transform.childCount - 1); k >= 0; k--)
            {
                print(k);



                if (content3.transform.childCount - 1 - k < coloredSprites3.Length)
                {

                    content3.transform.GetChild(k).gameObject.transform.GetChild(0).GetComponentInChildren<Image>().sprite = grayScaleSprites3[(content3.transform.childCount - 1) - k];
                    int index = content3.transform.childCount - 1 - k;

                    content3.transform.GetChild(k).gameObject.GetComponentInChildren<Button>().onClick.AddListener(() => PlayLevel(index));
                }
                else
                {
                    content3.transform.GetChild(k).transform.GetChild(0).GetComponent<Image>().enabled = false;
                }
            }
        }

        // Reloads every server picture onto the reassigned placeholders; existing files are read
        // and only missing ones are downloaded.
        StartCoroutine(loadServerImages());
    }



    /// <summary>
    /// Takes a button number and finds the sprite pair from the active category flag, where n is a
    /// slot index (0–299), not a resource number. For the daily tab, numbers below the bundled
    /// count are bundled pictures and the rest are server slots minus that offset. The pair and the
    /// number go to Manager.o before scene 1 loads.
    /// </summary>
    public void PlayLevel(int n)
    {
        Manager.o.levelNo = n;
        print(n);
        print(four);
        if (one)
        {
            Manager.o.coloredImage = coloredSprites[n];
            Manager.o.grayScaleImage = grayScaleSprites[n];
        }
        else if (two)
        {
            Manager.o.coloredImage = coloredSprites1[n];
            Manager.o.grayScaleImage = grayScaleSprites1[n];
        }

        else if (three)
        {
            Manager.o.coloredImage = coloredSprites2[n];
            Manager.o.grayScaleImage = grayScaleSprites2[n];
        }
        
        /// This is code for play daily tab
        else if (four)
        {
           
            // With 100 bundled pictures, n = 104 reads server slot 4.
            if (n < coloredSprites3.Length)
            {
                Manager.o.coloredImage = coloredSprites3[n];
                Manager.o.grayScaleImage = grayScaleSprites3[n];
            }
            else
            {
                Manager.o.coloredImage = dailyColored[n - coloredSprites3.Length];
                Manager.o.grayScaleImage = dailyGrayScale[n - coloredSprites3.Length];
                print("called");
            }
        }

       
        loading_screen.SetActive(true);
        // The menu object is kept across this load and hidden or shown again on return by the
        // Start logic of the next copy.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Does nothing offline; online it hides the current picture-of-the-day image and fetches the
    /// list again.
    /// </summary>
    public void Refresh()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            picOfDayTab.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().enabled = false;
            // The flag is set after starting ReadJson and still takes effect, because ReadJson
            // waits on its web request before it reads isServerRefresh.
            StartCoroutine(ReadJson());
            isServerRefresh = true;
        }
    }
    /// <summary>
    /// If the new list is longer than the saved count, switches to the daily tab and, when the
    /// daily grid is already built (stage 1), adds one button per new picture. Example: saved 6 and
    /// new 8 adds 2. When the grid is not built yet, the tab switch lets check_prefabs build it
    /// with the new count.
    /// </summary>
    IEnumerator RefreshDailyTab()
    {
        yield return new WaitForSeconds(0.2f);
        print(newimagedata.grayScaleImagesUrl.Length - PlayerPrefs.GetInt("AvailableServerImages"));
        if (newimagedata.grayScaleImagesUrl.Length > PlayerPrefs.GetInt("AvailableServerImages"))
        {
          
            four_cata();
            int updatedButton = newimagedata.grayScaleImagesUrl.Length - PlayerPrefs.GetInt("AvailableServerImages");


           
            if (PlayerPrefs.GetInt("daily") == 1)
            {
                StartCoroutine(UpdateDailyImage(updatedButton));
            }
        }
    }

    /// <summary>
    /// Polls every 0.3 s for as long as the object lives, by starting a fresh copy of itself. At
    /// most one branch runs per tick; it starts a loader and advances the stage at once, so the
    /// same loader is not started twice. Later batches wait until the category's content has
    /// scrolled past world y 5000, and then past 10000.
    /// </summary>
    public IEnumerator check_prefabs()
    {
   
        yield return new WaitForSeconds(0.3f);
        // Branches check the stage and the category flag together, so with another tab active
        // these fall through to that tab's branches.
        if (PlayerPrefs.GetInt("Images") == 0 && one == true)
        {
            StartCoroutine(loadTopSaveImages());
            PlayerPrefs.SetInt("Images", 1);
        }

        else if (PlayerPrefs.GetInt("Images") == 1 && one == true)
        {
            if (content.position.y > 5000)
            {
                StartCoroutine(loadTopSaveImages1());
                PlayerPrefs.SetInt("Images", 2);
            }
        }
        else if (PlayerPrefs.GetInt("Images") == 2 && one == true)
        {
            // The repeated stage check adds nothing beyond the branch condition; the scroll
            // threshold is what decides.
            if (content.position.y > 10000&&PlayerPrefs.GetInt("Images")==2)
            {
                StartCoroutine(loadTopSaveImages2());
                PlayerPrefs.SetInt("Images", 3);
            }
        }
        else if (PlayerPrefs.GetInt("animals") == 0 && two)
        {
            StartCoroutine(loadSaveImages());
            PlayerPrefs.SetInt("animals", 1);
        }

        else if (PlayerPrefs.GetInt("animals") == 1 && two)//animals medium
        {
            if (content1.position.y > 5000)
            {
                StartCoroutine(loadSaveImages1());
                PlayerPrefs.SetInt("animals", 2);
            }
        }
        else if (PlayerPrefs.GetInt("animals") == 2 && two)
        {
            if (content1.position.y > 10000)
            {
                StartCoroutine(loadSaveImages2());
                PlayerPrefs.SetInt("animals", 3);
            }
        }


        else if (PlayerPrefs.GetInt("daily") == 0 && four)
        {
            // The daily grid has a single stage, and the server pictures are added by Create
            // itself.
            StartCoroutine(loadDailyImages());
            PlayerPrefs.SetInt("daily", 1);
        }


        else if (PlayerPrefs.GetInt("flowers") == 0 && three)
        {
            StartCoroutine(loadSaveImages200());
            PlayerPrefs.SetInt("flowers", 1);
        }

            else if (PlayerPrefs.GetInt("flowers") == 1 && three)
            {
                if (content2.position.y > 5000)
                {
                    StartCoroutine(loadSaveImages2001());
                    PlayerPrefs.SetInt("flowers", 2);
                }
            }   
            else if (PlayerPrefs.GetInt("flowers") == 2 && three)
            {
                if (content2.position.y > 10000)
                {
                    StartCoroutine(loadSaveImages2002());
                    PlayerPrefs.SetInt("flowers", 3);
                }
            }    



        
        StartCoroutine(check_prefabs());
      
    }

    public void RateUs()
    {
        
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.nordevel.colorshapetounlockdoll");
        // Kept through Start's PlayerPrefs wipe, so the flag lasts across launches.
        PlayerPrefs.SetInt("rateus", 1);
    }

    /// <summary>
    /// Opens a store listing page; no state changes.
    /// </summary>
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=BraneMex");
        
    }

    public void first_cata()
    {
        scrollview[0].SetActive(true);
        scrollview[1].SetActive(false);
        scrollview[2].SetActive(false);
        scrollview[3].SetActive(false);
        // Tab 0 selected (sp_btn[0]), the others unselected (3, 5, 7), following the 2k / 2k + 1
        // pairing.
        btn[0].GetComponent<Image>().sprite = sp_btn[0];
        btn[1].GetComponent<Image>().sprite = sp_btn[3];
        btn[2].GetComponent<Image>().sprite = sp_btn[5];
        btn[3].GetComponent<Image>().sprite = sp_btn[7];
        one = true;
        two = false;
        three = false;
        four = false;

    }
    /// <summary>
    /// Shows the animals grid; check_prefabs picks up the two flag on its next tick and starts the
    /// first animal batch if none is loaded.
    /// </summary>
    public void second_cata()
    {
        scrollview[0].SetActive(false);
        scrollview[1].SetActive(true);
        scrollview[2].SetActive(false);
        scrollview[3].SetActive(false);
        one = false;
        two = true;
        three = false;
        four = false;
        btn[0].GetComponent<Image>().sprite = sp_btn[1];
        btn[1].GetComponent<Image>().sprite = sp_btn[2];
        btn[2].GetComponent<Image>().sprite = sp_btn[5];
        btn[3].GetComponent<Image>().sprite = sp_btn[7];
    }
    /// <summary>
    /// Shows the flower grid; its first batch starts on the next check_prefabs tick in the same
    /// way.
    /// </summary>
    public void third_cata()
    {
        scrollview[0].SetActive(false);
        scrollview[1].SetActive(false);
        scrollview[2].SetActive(true);
        scrollview[3].SetActive(false);
        one = false;
        two = false;
        three = true;
        four = false;
        btn[0].GetComponent<Image>().sprite = sp_btn[1];
        btn[1].GetComponent<Image>().sprite = sp_btn[3];
        btn[2].GetComponent<Image>().sprite = sp_btn[4];
        btn[3].GetComponent<Image>().sprite = sp_btn[7];
    }
    /// <summary>
    /// Also called by PlayPicOfDay and RefreshDailyTab, which rely on it to make the daily arrays
    /// the ones PlayLevel reads.
    /// </summary>
    public void four_cata()
    {
        scrollview[0].SetActive(false);
        scrollview[1].SetActive(false);
        scrollview[2].SetActive(false);
        scrollview[3].SetActive(true);
        one = false;
        two = false;
        three = false;
        four = true;
        btn[0].GetComponent<Image>().sprite = sp_btn[1];
        btn[1].GetComponent<Image>().sprite = sp_btn[3];
        btn[2].GetComponent<Image>().sprite = sp_btn[5];
        btn[3].GetComponent<Image>().sprite = sp_btn[6];
    }

    public void ReloadMenu()
    {
        // Delegates to Manager, which holds this canvas in mainMenuCanvas.
        Manager.o.ReloadMainMenuCanvas();
    }

   //Removing Ads Functions
    public void IAPLoading()
    {
        // The panel's second child is shown only when a network is reachable; offline the call
        // does nothing.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            RemoveAdsPanel.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    

    public void RemoveAds()
    {

        // Opens the panel only; IAPLoading and the purchase callbacks control its second child.
        RemoveAdsPanel.SetActive(true);
        
    }
    public void load_scene()
    {
        // Loads build index 2 directly, without the loading screen PlayLevel uses.
        SceneManager.LoadScene(2);
    }

    public void BackFromAdsPanel()
    {
        // Hiding the second child too means the next time the panel opens it starts without it.
        RemoveAdsPanel.SetActive(false);
        RemoveAdsPanel.transform.GetChild(1).gameObject.SetActive(false);
    }

    public void OnPurchaseComplete()
    {
        // Saved under a key Start keeps, so the button also stays hidden on later launches.
        PlayerPrefs.SetInt("RemoveAds", 1);
        RemoveAdsPanel.SetActive(false);
        RemoveAdsPanel.transform.GetChild(1).gameObject.SetActive(false);
        removeAdsBtn.SetActive(false);
        print("Ads Removed");
    }

    public void OnPurchaseFailed()
    {
        // Closes the panel the same way as a success, but leaves the RemoveAds key and the button
        // as they were.
        RemoveAdsPanel.SetActive(false);
        RemoveAdsPanel.transform.GetChild(1).gameObject.SetActive(false);
        print("Ads Removed Failed");
    }
}
