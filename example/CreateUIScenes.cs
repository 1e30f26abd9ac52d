/*
 * Builds the CreateUI game's two scenes in code. Register maps scene 0 to Menu and scene 1 to
 * Colouring through Engine.RegisterScene, and Player.Start calls it before loading scene 0. Menu
 * makes a camera, a Manager and a canvas, then fills the fields of the canvas's CreateUI component
 * with the buttons, scroll views, panels and sprites it builds. Colouring sizes its camera from
 * Manager.o.coloredImage, so a Manager holding that sprite must exist when scene 1 loads; it then
 * fills the fields of GameUi and ReadImage the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The CreateUI game's two scenes, as the Unity scenes hold them.
/// </summary>
public static class CreateUIScenes
{
    public static void Register()
    {
        // Index 0 is the scene Player.Start loads first.
        Engine.RegisterScene(0, Menu);
        Engine.RegisterScene(1, Colouring);
    }

    static void Menu()
    {
        MakeCamera(new Vector3(0, 0, -10), 5);
        Make("Manager", null, typeof(Manager));

        GameObject canvas = MakeUI("Canvas", null);
        CreateUI ui = canvas.AddComponent<CreateUI>();
        Transform menu = MakeUI("Menu", canvas.transform, typeof(Image)).transform;
        ui.loading_screen = MakeUI("Loading", canvas.transform, typeof(Image));
        ui.loading_screen.SetActive(false);

        // ui.btn holds the four category buttons in this order, indices 0 to 3; each click calls
        // the matching method of this ui instance, first_cata to four_cata.
        ui.btn = new[]
        {
            MakeButton("Top", menu, ui.first_cata).GetComponent<Button>(),
            MakeButton("Animals", menu, ui.second_cata).GetComponent<Button>(),
            MakeButton("Flowers", menu, ui.third_cata).GetComponent<Button>(),
            MakeButton("Daily", menu, ui.four_cata).GetComponent<Button>(),
        };
        // The content objects are named from this list, so the player's scroll command can reach
        // them by these names.
        string[] lists = { "content", "content1", "content2", "content3" };
        ui.scrollview = new GameObject[4];
        RectTransform[] contents = new RectTransform[4];
        for (int i = 0; i < 4; i++)
        {
            ui.scrollview[i] = MakeUI("Scroll View " + (i + 1), menu);
            // The cast holds because MakeUI always puts a RectTransform first in the component
            // list.
            contents[i] = (RectTransform)MakeUI(lists[i], ui.scrollview[i].transform).transform;
        }
        ui.content = contents[0];
        ui.content1 = contents[1];
        ui.content2 = contents[2];
        ui.content3 = contents[3];

        // No listener is added when onClick is null, so this button and Play Day do nothing when
        // clicked here.
        ui.picOfDayBtn = MakeButton("Picture of the Day", menu, null);
        ui.picOfDayTab = MakeUI("Picture of the Day Tab", menu);
        GameObject frame = MakeUI("Day Frame", ui.picOfDayTab.transform, typeof(Image));
        // The button stays clickable, but its Image is disabled, so tree shows it as "image
        // hidden".
        MakeButton("Day Picture", frame.transform, null).GetComponent<Image>().enabled = false;
        // Inactive objects are skipped by both Find and tree until something activates this one.
        MakeUI("No Picture", frame.transform, typeof(Image)).SetActive(false);
        MakeButton("Play Day", ui.picOfDayTab.transform, null);

        ui.removeAdsBtn = MakeButton("Remove Ads", menu, ui.RemoveAds);
        MakeButton("Rate", menu, ui.RateUs);
        MakeButton("More Games", menu, ui.MoreGames);
        MakeButton("Refresh", menu, ui.Refresh);

        ui.RemoveAdsPanel = MakeUI("Remove Ads Panel", menu, typeof(Image));
        // Buy's onClick gets IAPLoading first and PurchaseProduct at the next AddListener, so a
        // click runs them in that order.
        GameObject buy = MakeButton("Buy", ui.RemoveAdsPanel.transform, ui.IAPLoading);
        IAPButton store = buy.AddComponent<IAPButton>();
        store.productId = "removeads";
        buy.GetComponent<Button>().onClick.AddListener(store.PurchaseProduct);
        // The store button's results go back to ui; with the IAPButton here, every purchase ends
        // in OnPurchaseFailed about a second after the click.
        store.onPurchaseComplete.AddListener(ui.OnPurchaseComplete);
        store.onPurchaseFailed.AddListener(ui.OnPurchaseFailed);
        MakeUI("Waiting", ui.RemoveAdsPanel.transform, typeof(Image)).SetActive(false);
        MakeButton("Close", ui.RemoveAdsPanel.transform, ui.BackFromAdsPanel);
        ui.RemoveAdsPanel.SetActive(false);

        // The Level template has a Button and an Image, plus a Picture child Image added below.
        ui.buttonPrefab = Engine.Prefab("Level", typeof(RectTransform), typeof(Image), typeof(Button));
        MakeUI("Picture", ui.buttonPrefab.transform, typeof(Image));
        ui.bgSprite = new[] { Blank("background"), Blank("background wide") };
        ui.sp_btn = new Sprite[8];
        for (int i = 0; i < 8; i++) ui.sp_btn[i] = Blank("tab " + i);
        ui.coloredSprites3 = new Sprite[100];
        ui.grayScaleSprites3 = new Sprite[100];
        // Loads 100 coloured and grey daily pictures by index; for i = 7 the paths are
        // "Dailyimages/7" and "Dailygrayscaleimages/7-7".
        for (int i = 0; i < 100; i++)
        {
            ui.coloredSprites3[i] = Resources.Load<Sprite>("Dailyimages/" + i);
            ui.grayScaleSprites3[i] = Resources.Load<Sprite>("Dailygrayscaleimages/" + i + "-" + i);
        }
    }

    static void Colouring()
    {
        // Tile (x, y) stands at world (x, y), and the camera frames the grid.
        Texture2D picture = Manager.o.coloredImage.texture;
        // orthographicSize is half the visible height in world units. The larger of the picture
        // height and the picture width scaled by the screen's height-to-width ratio is used, so
        // the whole grid fits, and 1 is added as a margin. Example: a 40x30 picture on a 1080x1920
        // screen gives 40 × 1920 / 1080 ≈ 71.1, then 71.1 / 2 + 1 ≈ 36.6.
        float size = Mathf.Max(picture.height, picture.width * (float)Screen.height / Screen.width) / 2 + 1;
        // Tiles sit at integer coordinates 0 to width−1, so the centre is (width−1)/2; a 40-wide
        // picture centres at x = 19.5.
        GameObject camera = MakeCamera(new Vector3((picture.width - 1) / 2f, (picture.height - 1) / 2f, -10), size);

        GameUi game = Make("GameUi", null).AddComponent<GameUi>();
        game.cam = camera.GetComponent<Camera>();
        GameObject canvas = MakeUI("Canvas", null);
        game.gamePlayPanel = MakeUI("Game Play", canvas.transform);
        Transform colours = MakeUI("Colours", game.gamePlayPanel.transform).transform;
        // Makes forty number buttons. n is a fresh copy on each pass, so each lambda keeps its own
        // number: "Colour 1" calls Select(1) and "Colour 40" calls Select(40). Capturing i itself
        // would share one variable across all the lambdas.
        for (int i = 0; i < 40; i++)
        {
            int n = i + 1;
            GameObject b = MakeButton("Colour " + n, colours, () => game.Select(n));
            ((RectTransform)b.transform).sizeDelta = new Vector2(90, 90);
            MakeUI("Number", b.transform, typeof(Text)).GetComponent<Text>().text = "" + n;
            MakeUI("Done", b.transform, typeof(Image)).SetActive(false);
            // Every colour button starts inactive, so Find, click and tree skip it until the game
            // activates it.
            b.SetActive(false);
            game.colorButtons.Add(b);
        }
        // Back calls game.Back first, then CreateUI.o.ReloadMenu.
        MakeButton("Back", game.gamePlayPanel.transform, () => { game.Back(); CreateUI.o.ReloadMenu(); });
        MakeButton("Reset", game.gamePlayPanel.transform, game.Reset);
        MakeButton("More Games", game.gamePlayPanel.transform, game.MoreGames);
        game.screenShotPanel = MakeUI("Screenshot Panel", canvas.transform);
        game.screenShot = MakeUI("Screenshot", game.screenShotPanel.transform, typeof(Image));
        game.screenShotPanel.SetActive(false);
        game.rateUsPanel = MakeUI("Rate Us Panel", canvas.transform, typeof(Image));
        MakeButton("Rate Us", game.rateUsPanel.transform, game.RateUs);
        game.rateUsPanel.SetActive(false);
        // Loading is the one overlay left active when the scene starts.
        game.loading = MakeUI("Loading", canvas.transform, typeof(Image));
        game.instruction = MakeUI("Instruction", canvas.transform, typeof(Image));
        game.instruction.SetActive(false);

        game.linedTiles = Make("Lines", null);
        game.tilesParent = Make("Tiles", null);
        game.numberParent = Make("Numbers", null);
        game.image = Make("Preview", null, typeof(SpriteRenderer));
        game.image.SetActive(false);
        game.FadingAnimation = Make("Fade", null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();

        ReadImage read = Make("ReadImage", null).AddComponent<ReadImage>();
        game.readImage = read;
        // Bodr is set to the Border child of the prefab object itself.
        read.tile = Engine.Prefab("Tile", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Tile));
        GameObject border = Make("Border", read.tile.transform, typeof(SpriteRenderer));
        read.tile.GetComponent<Tile>().Bodr = border;
        read.text = Engine.Prefab("Number", typeof(TextMesh));

        // PinchZoom's Start reads what GameUi's Start sets.
        PinchZoom pinch = camera.AddComponent<PinchZoom>();
        // The camera reference is set here, straight after AddComponent, before PinchZoom's Start
        // runs.
        pinch.cam = camera.GetComponent<Camera>();
    }
}
