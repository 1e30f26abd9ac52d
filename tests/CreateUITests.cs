/*
 * Drives the CreateUI scenes end to end: each test starts the menu with Player.Start, runs
 * scripted commands such as click, wait, tap, press, drag, pinch, scroll and key, and then checks
 * scene objects, the PNGs saved in the data folder, PlayerPrefs and captured console output. One
 * resources folder of picture sets is built lazily and shared by every test through
 * RESOURCES_PATH. Each test instance gets its own empty data folder and runs offline unless it
 * says otherwise. Helpers map a pixel cell (x, y) to a screen point through the main camera, so
 * taps and presses land on chosen tiles.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Pictures;

public class CreateUITests : IDisposable
{
    // Top first; (x, y) counts from the bottom left: red (0,1) (0,2) (1,1), blue (2,0) (2,1) (2,2), green (3,0).
    static readonly string[] Coloured = { "r.b.", "rrb.", "..bg" };
    /// <summary>
    /// The starting picture that matches Coloured: the same cells are filled, each with 'l' in
    /// place of its colour, so a level opens unpainted.
    /// </summary>
    static readonly string[] Grey = { "l.l.", "lll.", "..ll" };
    /// <summary>
    /// Ends with a trailing newline so the result can be compared with what Pictures.Rows and
    /// Pictures.Read return; Rows("ab", "cd") gives "ab\ncd\n".
    /// </summary>
    static string Rows(params string[] rows) => string.Join("\n", rows) + "\n";

    /// <summary>
    /// Lazy builds the folder once per process and shares it across all tests. Each set pairs a
    /// coloured i.png with a grey i-i.png holding the same two pictures.
    /// </summary>
    static readonly Lazy<string> resources = new Lazy<string>(() =>
    {
        string folder = Pictures.TempFolder();
        byte[] coloured = Pictures.Texture(Coloured).EncodeToPNG(), grey = Pictures.Texture(Grey).EncodeToPNG();
        void Set(string c, string g, int from, int to)
        {
            Directory.CreateDirectory(Path.Combine(folder, c));
            Directory.CreateDirectory(Path.Combine(folder, g));
            for (int i = from; i < to; i++)
            {
                File.WriteAllBytes(Path.Combine(folder, c, i + ".png"), coloured);
                File.WriteAllBytes(Path.Combine(folder, g, i + "-" + i + ".png"), grey);
            }
        }
        // Top gets 0 to 299, enough for three pages of 100; Animals gets 300 to 499; Flowers gets
        // 600 to 699; Daily gets 0 to 99. Nothing is written for 500 to 599.
        Set("Topcoloredimages", "Topgrayscaleimages", 0, 300);
        Set("coloredimages1", "grayscaleimages1", 300, 500);
        Set("coloredimages2", "grayscaleimages2", 600, 700);
        Set("Dailyimages", "Dailygrayscaleimages", 0, 100);
        return folder;
    });

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts with an empty data folder
    /// and no saved progress or prefs from earlier tests.
    /// </summary>
    readonly string data = Pictures.TempFolder();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    /// <summary>
    /// OFFLINE=1 makes Application.internetReachability report NotReachable. The redirected
    /// Console.Out collects the OpenURL, Vibrate and Debug.Log lines that the tests assert on.
    /// </summary>
    public CreateUITests()
    {
        Environment.SetEnvironmentVariable("RESOURCES_PATH", resources.Value);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Environment.SetEnvironmentVariable("OFFLINE", "1");
        Console.SetOut(output);
    }

    /// <summary>
    /// RESOURCES_PATH and PERSISTENT_DATA_PATH stay set; the next constructor overwrites them.
    /// </summary>
    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("OFFLINE", null);
    }

    /// <summary>
    /// The one-second wait lets the menu build its level lists before a test counts or clicks them.
    /// </summary>
    static void Menu()
    {
        Player.Start("CreateUI");
        Run("wait 1");
    }

    /// <summary>
    /// With a tab, the tab is clicked and the list is given a second to fill; then the n-th level
    /// button of the visible list is clicked and the level scene gets 0.2 seconds to load.
    /// </summary>
    static void Level(int n, string tab = null)
    {
        Menu();
        if (tab != null) Run("click " + tab + "\nwait 1");
        Run("click Level(Clone) " + n + "\nwait 0.2");
    }

    /// <summary>
    /// Only non-'.' cells have tiles, so asking for a '.' cell, or a cell with more than one tile,
    /// makes Single throw.
    /// </summary>
    static Tile TileAt(int x, int y) => GameUi.o.tiles.Single(t => t.x == x && t.y == y);
    /// <summary>
    /// Colour numbers start at 1, so colour 1 is colorButtons[0].
    /// </summary>
    static GameObject Colour(int n) => GameUi.o.colorButtons[n - 1];
    /// <summary>
    /// A colour counts as done when its button's second child is active.
    /// </summary>
    static bool Done(int n) => Colour(n).transform.GetChild(1).gameObject.activeSelf;

    /// <summary>
    /// Treats cell (x, y) as the world point (x, y, 0) and formats its screen position as "x y",
    /// the form the tap, press and drag commands take.
    /// </summary>
    static string Point(int x, int y)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        return p.x + " " + p.y;
    }

    static void Tap(int x, int y) => Player.Command("tap " + Point(x, y));

    /// <summary>
    /// Selects colours 1 to 3 in turn and taps every tile of each. The tiles are copied to an array
    /// before any tap runs.
    /// </summary>
    static void PaintAll()
    {
        for (int c = 1; c <= 3; c++)
        {
            Run("click Colour " + c);
            foreach (Tile t in GameUi.o.tiles.Where(t => t.colorNumber == c).ToArray()) Tap(t.x, t.y);
        }
    }

    string Saved(string name) => Pictures.Read(Path.Combine(data, name));
    /// <summary>
    /// Reads the sprite texture on the button's first child, the picture the list shows for that
    /// level.
    /// </summary>
    static string Shown(GameObject button) => Pictures.Rows(button.transform.GetChild(0).GetComponent<Image>().sprite.texture);

    /// <summary>
    /// 1.png is written first as saved progress, so button 1 shows the coloured picture while
    /// button 0 shows the grey start. Building the menu writes starting pictures, including 99.png,
    /// the last of the first hundred.
    /// </summary>
    [Fact]
    public void MenuBuildsTheTopHundredWithSavedProgressAndWritesStartingPictures()
    {
        File.WriteAllBytes(Path.Combine(data, "1.png"), Pictures.Texture(Coloured).EncodeToPNG());
        Menu();
        var levels = Enumerable.Range(0, CreateUI.o.content.childCount).Select(i => CreateUI.o.content.GetChild(i).gameObject).ToArray();
        Assert.Equal(100, levels.Length);
        Assert.Equal(Rows(Coloured), Shown(levels[1]));
        Assert.Equal(Rows(Grey), Shown(levels[0]));
        Assert.Equal(Rows(Grey), Saved("99.png"));
        Assert.Single(Player.Find("No Picture"));
        Run("click Rate\nclick More Games");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", output.ToString());
        // Clicking Rate sets the rateus pref to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
    }

    /// <summary>
    /// Each scroll loads the next hundred of the Top list: 6000 gives 100 to 199 and 11000 gives
    /// 200 to 299. Each tab writes starting pictures for its own number range, which the
    /// File.Exists checks confirm.
    /// </summary>
    [Fact]
    public void EachTabListsAndLoadsItsOwnPicturesAndScrollingLoadsTheNextHundred()
    {
        Menu();
        Run("scroll content 6000\nwait 1");
        Assert.Equal(200, CreateUI.o.content.childCount);
        Run("scroll content 11000\nwait 1");
        Assert.Equal(300, CreateUI.o.content.childCount);
        Assert.True(File.Exists(Path.Combine(data, "299.png")));
        Run("click Animals\nwait 1");
        Assert.Equal(100, CreateUI.o.content1.childCount);
        Assert.Empty(Player.Find("content"));
        Assert.True(File.Exists(Path.Combine(data, "399.png")));
        Run("scroll content1 6000\nwait 1");
        Assert.Equal(200, CreateUI.o.content1.childCount);
        Assert.True(File.Exists(Path.Combine(data, "499.png")));
        Run("click Flowers\nwait 1");
        Assert.Equal(100, CreateUI.o.content2.childCount);
        Assert.True(File.Exists(Path.Combine(data, "699.png")));
        Run("click Daily\nwait 1");
        Assert.Equal(100, CreateUI.o.content3.childCount);
        Assert.True(File.Exists(Path.Combine(data, "99newdaily.png")));
        // The daily list runs newest first, so its button 0 opens level 99.
        Run("click Level(Clone) 0\nwait 0.2");
        Assert.Equal(99, Manager.o.levelNo);
        // After returning from a level, the Top list still holds more than 250 buttons, and button
        // 250 opens level 250.
        Run("click Back\nwait 0.2\nclick Top\nclick Level(Clone) 250\nwait 0.2");
        Assert.Equal(250, Manager.o.levelNo);
    }

    /// <summary>
    /// In 0.png, cell (0,2) is already painted red and every other cell is unpainted.
    /// </summary>
    [Fact]
    public void ALevelHasATileAPixelAButtonAColourAndTheInstructionsOnce()
    {
        File.WriteAllBytes(Path.Combine(data, "0.png"), Pictures.Texture("r.l.", "lll.", "..ll").EncodeToPNG());
        Level(0);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(7, GameUi.o.tiles.Count);
        // Tiles are listed column by column from the left, bottom to top within a column: (0,1) 1,
        // (0,2) painted so blank, (1,1) 1, (2,0) (2,1) (2,2) 2, and (3,0) 3. Colour numbers follow
        // the order in which each colour is first met in that scan.
        Assert.Equal(new[] { "1", "", "1", "2", "2", "2", "3" }, GameUi.o.tiles.Select(t => t.text.text));
        Assert.Equal(new Color(1, 0, 0), TileAt(0, 2).rend.color);
        Assert.True(TileAt(0, 2).isColored);
        Assert.Equal(3, GameUi.o.colorButtons.Count(b => b.activeSelf));
        Assert.Equal(new Color(0, 0, 1), Colour(2).GetComponent<Image>().color);
        Assert.Single(Player.Find("Instruction"));
        Assert.Empty(Player.Find("Loading"));
        // Opening a level a second time shows no instructions.
        Level(0);
        Assert.Empty(Player.Find("Instruction"));
    }

    /// <summary>
    /// Colour 2 is blue with three tiles at x 2. A press held for 0.3 seconds switches to swipe
    /// mode, paints the pressed tile, adds a TileAnimation and vibrates. Dragging over the other
    /// two tiles then completes colour 2, and release returns to tap mode.
    /// </summary>
    [Fact]
    public void SelectGreysItsTilesATapPaintsOnlyTheSelectedColourAndAHoldTurnsToSwipe()
    {
        Level(0);
        Run("click Colour 1");
        Assert.Equal(Color.grey, TileAt(0, 1).rend.color);
        // The selected button measures 60 by 60 and goes to 90 by 90 once another colour is
        // selected.
        Assert.Equal(new Vector2(60, 60), ((RectTransform)Colour(1).transform).sizeDelta);
        Run("click Colour 2");
        Assert.Equal(Color.white, TileAt(0, 1).rend.color);
        Assert.Equal(new Vector2(90, 90), ((RectTransform)Colour(1).transform).sizeDelta);
        Assert.Equal(Color.grey, TileAt(2, 1).rend.color);
        // Tile (0,1) belongs to colour 1, so a tap while colour 2 is selected leaves it unpainted.
        Tap(0, 1);
        Assert.False(TileAt(0, 1).isColored);

        Run("press " + Point(2, 0) + "\nwait 0.3");
        Assert.True(TileAt(2, 0).isColored);
        Assert.Equal(ColoringType.swipe, GameUi.o.coloringType);
        Assert.NotNull(TileAt(2, 0).GetComponent<TileAnimation>());
        Assert.Contains("Vibrate 50 ms", output.ToString());
        Run("drag " + Point(2, 2) + "\ndrag " + Point(2, 1));
        Assert.Equal(new Color(0, 0, 1), TileAt(2, 2).rend.color);
        Assert.True(TileAt(2, 1).isColored);
        Assert.True(Done(2));
        Run("release");
        Assert.Equal(ColoringType.click, GameUi.o.coloringType);
    }

    /// <summary>
    /// A plain hold would switch to swipe after 0.3 seconds. Here a 10-pixel drag after 0.1 seconds
    /// keeps tap mode through the remaining 0.2 seconds and clears isMouseDown, although no release
    /// is sent.
    /// </summary>
    [Fact]
    public void AHoldThatDriftsTenPixelsStaysATap()
    {
        Level(0);
        Run("click Colour 2\npress " + Point(2, 0) + "\nwait 0.1");
        Assert.Equal(ColoringType.click, GameUi.o.coloringType);
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(2, 0, 0));
        Run($"drag {p.x + 10} {p.y}\nwait 0.2");
        Assert.Equal(ColoringType.click, GameUi.o.coloringType);
        Assert.False(GameUi.o.isMouseDown);
    }

    /// <summary>
    /// Repainting the same level after Reset does not show the rate panel again.
    /// </summary>
    [Fact]
    public void FinishingEveryColourShowsTheRatePromptOnceAndTheAddressesOpen()
    {
        Level(0);
        PaintAll();
        Assert.True(Done(1) && Done(2) && Done(3));
        Assert.Single(Player.Find("Rate Us Panel"));
        Run("click Rate Us\nclick More Games");
        Assert.Contains("OpenURL https://itunes.apple.com/", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", output.ToString());
        Assert.Empty(Player.Find("Rate Us Panel"));
        Run("click Reset\nwait 0.1");
        PaintAll();
        Assert.Empty(Player.Find("Rate Us Panel"));
    }

    /// <summary>
    /// A level is opened from each tab, the red cell (0,2) is painted, and two pinches follow. The
    /// file name comes from the tab: Top button 1 saves 1.png, Animals 301.png, Flowers 601.png,
    /// and Daily button 98 saves 1newdaily.png, since 99 − 98 = 1.
    /// </summary>
    [Fact]
    public void PinchingOutSavesUnderTheTabsNameAndShowsThePreviewAndPinchingInTheTiles()
    {
        // The daily list runs backwards: its button 98 is level 1.
        (string tab, int button, string file)[] tabs = { ("Top", 1, "1.png"), ("Animals", 1, "301.png"), ("Flowers", 1, "601.png"), ("Daily", 98, "1newdaily.png") };
        foreach (var (tab, button, file) in tabs)
        {
            Level(button, tab);
            Run("click Colour 1");
            Tap(0, 2);
            Run("pinch -10\npinch 100");
            Assert.Equal(Rows("r.l.", "lll.", "..ll"), Saved(file));
            Assert.Single(Player.Find("Preview"));
            Assert.Empty(Player.Find("Tiles"));
        }
        Run("pinch -40");
        Assert.Empty(Player.Find("Preview"));
        Assert.Single(Player.Find("Tiles"));
    }

    /// <summary>
    /// Reset rewrites 0.png with the grey start, unpaints every tile, restores tile numbers such as
    /// "1" on (0,1), and zeroes the completed-colour count.
    /// </summary>
    [Fact]
    public void ResetBringsBackTheStartingPictureAndRecountsTilesAndMarks()
    {
        Level(0);
        PaintAll();
        Run("click Reset\nwait 0.1");
        Assert.Equal(Rows(Grey), Saved("0.png"));
        Assert.All(GameUi.o.tiles, t => Assert.False(t.isColored));
        Assert.Equal("1", TileAt(0, 1).text.text);
        Assert.False(Done(1) || Done(2) || Done(3));
        Assert.Equal(0, GameUi.o.numOfColorsCompletelyFilled);
    }

    /// <summary>
    /// Animals button 2 is level 302, so its progress goes to 302.png.
    /// </summary>
    [Fact]
    public void BackEscapeAndPauseSaveProgressOntoTheTabsButtonAndBackReturnsToTheMenu()
    {
        string painted = Rows("r.l.", "lll.", "..ll");
        Level(2, "Animals");
        Run("click Colour 1");
        Tap(0, 2);
        // Pause writes the red (0,2) to 302.png straight away.
        Run("pause");
        Assert.Equal(painted, Saved("302.png"));
        Tap(1, 1);
        Run("key Escape");
        Assert.Equal(Rows("r.l.", "lrl.", "..ll"), Saved("302.png"));
        // Escape also saves, and it refreshes the picture on the tab's list button so the new red
        // (1,1) is shown.
        Assert.Equal(Rows("r.l.", "lrl.", "..ll"), Shown(CreateUI.o.content1.GetChild(2).gameObject));
        Run("click Back\nwait 0.2");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Single(Player.Find("Menu"));
        Assert.Equal(100, Player.Find("Level(Clone)").Count());
    }

    /// <summary>
    /// Going online only after the menu has started lets the purchase reach the store. The store
    /// answers unpaid: after 1.1 seconds the panel closes, the failure is logged, and RemoveAds
    /// stays 0.
    /// </summary>
    [Fact]
    public void TheStoreAnswersUnpaidAndEscapeOnTheMenuQuits()
    {
        Menu();
        // The waiting mark shows only while the store can be reached.
        Environment.SetEnvironmentVariable("OFFLINE", null);
        Run("click Remove Ads\nclick Buy");
        Assert.Single(Player.Find("Waiting"));
        Run("wait 1.1");
        Assert.Empty(Player.Find("Remove Ads Panel"));
        Assert.Contains("Ads Removed Failed", output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));

        // Calling the purchase callback directly stands in for a paid answer: RemoveAds becomes 1
        // and nothing named Remove Ads remains.
        CreateUI.o.RemoveAdsPanel.transform.GetChild(0).GetComponent<IAPButton>().onPurchaseComplete.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Empty(Player.Find("Remove Ads"));

        Run("key Escape");
        Assert.True(Engine.quitRequested);
    }

    /// <summary>
    /// Sets the Manager's pictures by hand, then loads scene 1 by index without going through the
    /// level buttons.
    /// </summary>
    [Fact]
    public void TilePaletteSkipsNearWhiteAndJoinsColoursUnderTheWeightedDistance()
    {
        Player.Start("CreateUI");
        Run("wait 1");
        Texture2D coloured = Pictures.Texture("rdwlgh");
        Manager.o.coloredImage = Sprite.Create(coloured, new Rect(0, 0, 6, 1), new Vector2(0, 0));
        Manager.o.grayScaleImage = Sprite.Create(Pictures.Texture("......"), new Rect(0, 0, 6, 1), new Vector2(0, 0));
        SceneManager.LoadScene(1);
        Run("wait 0.2");
        // The six pixels form a single row. The cell at x 2 gets no tile, and the first two cells
        // share colour 1.
        Assert.Equal(new[] { 1, 1, 2, 3, 4 }, GameUi.o.tiles.Select(t => t.colorNumber));
        Assert.Equal(new[] { 0, 1, 3, 4, 5 }, GameUi.o.tiles.Select(t => t.x));
    }

    /// <summary>
    /// In the saved bottom row, the cell at (2,0) counts as painted and the one at (3,0) does not,
    /// so only colour 2 gets a filled tile.
    /// </summary>
    [Fact]
    public void SavedProgressMarksATileDoneWithinOneHundredthOfItsColour()
    {
        File.WriteAllBytes(Path.Combine(data, "0.png"), Pictures.Texture("l.l.", "lll.", "..BE").EncodeToPNG());
        Level(0);
        Assert.True(TileAt(2, 0).isColored);
        Assert.False(TileAt(3, 0).isColored);
        Assert.Equal(new[] { 0, 1, 0 }, GameUi.o.tilesFilledOfEachColor);
    }
}
