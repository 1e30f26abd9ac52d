/*
 * Tests the Home menu and the level scene end to end by driving the game with Player commands and
 * comparing pictures, drawn as rows of palette characters, on the canvas, on the menu thumbnails
 * and in the saved PNGs. The constructor writes fourteen coloured pictures and their grey copies
 * into a fresh resources folder, points the game at it and at an empty save folder through
 * environment variables, and captures Console output. Each test loads a scene with Player.Start or
 * Level, acts through Run and Tap, then reads back state such as Picture, Canvas and the files
 * named by Saved.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Pictures;

public class HomeTests : IDisposable
{
    /// <summary>
    /// Three regions split by black walls: red at columns 1 to 2, blue at 4 to 5 and red at column
    /// 7, each three rows high, 15 pixels in all; Grey has the same walls with white regions.
    /// </summary>
    static readonly string[] Coloured = { "#########", "#rr#bb#r#", "#rr#bb#r#", "#rr#bb#r#", "#########" };
    static readonly string[] Grey = { "#########", "#..#..#.#", "#..#..#.#", "#..#..#.#", "#########" };
    /// <summary>
    /// Joins with a trailing newline so the result matches the string Pictures.Rows builds.
    /// </summary>
    static string Rows(params string[] rows) => string.Join("\n", rows) + "\n";

    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts with its own empty save
    /// folder.
    /// </summary>
    readonly string data = Pictures.TempFolder();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public HomeTests()
    {
        string resources = Pictures.TempFolder();
        for (int i = 0; i < 14; i++)
        {
            Pictures.Write(resources, "" + i, Coloured);
            Pictures.Write(resources, i + "-" + i, Grey);
        }
        // Environment variables are process-wide, so every value is set again here and a value
        // left over from an earlier test cannot carry over.
        Environment.SetEnvironmentVariable("RESOURCES_PATH", resources);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Environment.SetEnvironmentVariable("OFFLINE", null);
        // Captured so a test can look for lines the game prints, such as the ad message.
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    static void Start() => Run("wait 2");

    /// <summary>
    /// Waits for the menu to build its buttons, clicks the n-th level, then allows 0.2 s for the
    /// level scene to load.
    /// </summary>
    static void Level(int n)
    {
        Player.Start("Home");
        Run("wait 2\nclick Level(Clone) " + n + "\nwait 0.2");
    }

    /// <summary>
    /// Single throws when there is no object named Picture or more than one, so a failed scene
    /// switch shows up here.
    /// </summary>
    static Read_and_Write Picture => Player.Find("Picture").Single().GetComponent<Read_and_Write>();
    static string Canvas => Pictures.Rows(Picture.white_img.texture);
    /// <summary>
    /// Buttons are numbered from 1 as in their names, so Colour(1) is btn[0].
    /// </summary>
    static Button Colour(int n) => Picture.btn[n - 1];

    static void Tap(int x, int y)
    {
        // Adding 0.5 aims at the middle of world cell (x, y) rather than its edge; the point is
        // then turned into screen pixels for the tap command.
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x + 0.5f, y + 0.5f, 0));
        Player.Command($"tap {p.x} {p.y}");
    }

    string Saved(string name) => Pictures.Read(Path.Combine(data, name));

    /// <summary>
    /// A level reads its progress from "&lt;level&gt;.png" in the save folder, so this makes the
    /// level start from the given rows.
    /// </summary>
    void SaveProgress(int level, string[] rows) => File.WriteAllBytes(Path.Combine(data, level + ".png"), Pictures.Texture(rows).EncodeToPNG());

    [Fact]
    public void MenuListsFourteenLevelsWithSavedProgressAndFillsTheRadialBar()
    {
        SaveProgress(2, Coloured);
        Player.Start("Home");
        // After 0.5 s the menu is still loading; the 2 s wait in Start lets it finish.
        Run("wait 0.5");
        Assert.True(Home.o.Loading_panel.activeSelf);
        Start();
        var levels = Player.Find("Level(Clone)").ToArray();
        Assert.Equal(14, levels.Length);
        // Level 2 shows its saved coloured progress, while level 0, with no save, shows its grey
        // resource picture.
        Assert.Equal(Rows(Coloured), Pictures.Rows(levels[2].transform.GetChild(0).GetComponent<Image>().sprite.texture));
        Assert.Equal(Rows(Grey), Pictures.Rows(levels[0].transform.GetChild(0).GetComponent<Image>().sprite.texture));
        // Building the menu writes a save for every level that had none, copied from its grey
        // picture.
        for (int i = 0; i < 14; i++) Assert.True(File.Exists(Path.Combine(data, i + ".png")));
        Assert.Equal(Rows(Grey), Saved("0.png"));
        Transform circlebar = Home.o.Loading_panel.transform.GetChild(0);
        Assert.False(circlebar.gameObject.activeSelf);
        Assert.Equal("100 %", circlebar.GetChild(1).GetComponent<Text>().text);
        Assert.False(Home.o.Loading_panel.activeSelf);
    }

    [Fact]
    public void LevelShowsOneButtonPerPaletteColourAndLocksColoursFinishedInTheSave()
    {
        Level(0);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Only as many buttons as the palette has colours are active; three here.
        Assert.Equal(new[] { "Colour 1", "Colour 2", "Colour 3" }, Picture.btn.Where(b => b.gameObject.activeSelf).Select(b => b.name));
        // Colour 1 starts locked: the grey start already shows its pixels in their final colour.
        Assert.False(Colour(1).interactable);
        Assert.True(Colour(2).interactable && Colour(3).interactable);
        Assert.Equal(new Color(0, 0, 1), Colour(3).GetComponent<Image>().color);
        var markers = Player.Find("Number(Clone)").ToArray();
        // One marker for each unfilled pixel: 6 + 6 + 3 = 15 in the three regions.
        Assert.Equal(15, markers.Length);
        Assert.All(markers, m => Assert.Equal("", m.GetComponent<TextMesh>().text));
    }

    [Fact]
    public void APictureFinishedInTheSaveOpensOnTheFinishedView()
    {
        SaveProgress(1, Coloured);
        Level(1);
        // A finished save skips play: fixed camera, touch camera off, Share shown and hint locked.
        Assert.Equal(new Vector3(110, 75, -10), Camera.main.transform.position);
        Assert.Equal(150, Camera.main.orthographicSize);
        Assert.False(TouchCamera.o.enabled);
        Assert.Single(Player.Find("Share"));
        Assert.False(Picture.hint_btn.interactable);
    }

    [Fact]
    public void AColourButtonGreysItsRegionsAndClearsThePreviousColour()
    {
        Level(0);
        Run("click Colour 2");
        // Choosing colour 2 paints its unfilled regions grey ('G') as a highlight.
        Assert.Equal(Rows("#########", "#GG#..#G#", "#GG#..#G#", "#GG#..#G#", "#########"), Canvas);
        Run("click Colour 3");
        Assert.Equal(Rows("#########", "#..#GG#.#", "#..#GG#.#", "#..#GG#.#", "#########"), Canvas);
        // Choosing the same colour again leaves the highlight as it is instead of toggling it off.
        Run("click Colour 3");
        Assert.Equal(Rows("#########", "#..#GG#.#", "#..#GG#.#", "#..#GG#.#", "#########"), Canvas);
    }

    [Fact]
    public void TappingGreyRegionsFillsAndSavesThemLocksAColourAndFinishesThePicture()
    {
        Level(0);
        Run("click Colour 2");
        // Colour 2 is selected, so a tap in the blue region at x = 4 changes nothing.
        Tap(4, 2);
        Assert.Equal(Rows("#########", "#GG#..#G#", "#GG#..#G#", "#GG#..#G#", "#########"), Canvas);
        Tap(1, 1);
        // The save is written right after a fill and keeps the grey highlight of the region still
        // unfilled.
        Assert.Equal(Rows("#########", "#rr#..#G#", "#rr#..#G#", "#rr#..#G#", "#########"), Saved("0.png"));
        Assert.True(Colour(2).interactable);
        Tap(7, 3);
        // The colour locks only when its last region, column 7, is filled.
        Assert.False(Colour(2).interactable);
        Assert.Empty(Player.Find("Share"));
        Run("click Colour 3");
        Tap(5, 1);
        Assert.Equal(Rows(Coloured), Saved("0.png"));
        Assert.False(Colour(3).interactable);
        Assert.Single(Player.Find("Share"));
        Assert.Equal(new Vector3(110, 75, -10), Camera.main.transform.position);
    }

    [Fact]
    public void HintShowsAnAdAndMovesTheCameraToAnUnfilledRegionAndTheCameraPansAndZooms()
    {
        Level(0);
        Assert.False(Picture.hint_btn.interactable);
        Run("wait 1");
        Assert.True(Picture.hint_btn.interactable);
        Run("click Colour 2");
        Tap(1, 1);
        // Cleared so the check below sees only what the hint printed.
        output.GetStringBuilder().Clear();
        Run("click Hint");
        Assert.Contains("Interstitial ad shown", output.ToString());
        // The hint moves the camera to (7, 1), in the one region still unfilled for colour 2.
        Assert.Equal(new Vector3(7, 1, -10), Camera.main.transform.position);

        float size = Camera.main.orthographicSize;
        Run("press 500 900\ndrag 600 900\nrelease");
        // A 100-pixel drag to the right moves the camera left by 100 × 2 × size / 1920 world
        // units, checked to three decimals.
        Assert.Equal(7 - 100 * 2 * size / 1920, Camera.main.transform.position.x, 3);
        Run("pinch 100");
        // Pinching by 100 grows the orthographic size by 50.
        Assert.Equal(size + 50, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void ShareWritesTheCapturedBandAndHandsItToTheShareSheet()
    {
        SaveProgress(1, Coloured);
        Level(1);
        Run("click Share\nwait 0.1");
        string file = Path.Combine(data, "shared img.png");
        var shot = new Texture2D(2, 2);
        Assert.True(shot.LoadImage(File.ReadAllBytes(file)));
        // The shared image is a 1080 × 1056 band and not the full screen.
        Assert.Equal((1080, 1056), (shot.width, shot.height));
        Assert.Contains("Share \"", output.ToString());
        Assert.Contains(file, output.ToString());
    }

    [Fact]
    public void BackSavesWithoutGreyShowsItOnTheMenuAndEscapeQuitsTheMenu()
    {
        Level(0);
        Run("click Colour 2");
        Tap(1, 1);
        // Back writes the save without the grey highlight and returns to the menu scene, index 0.
        Run("click Back\nwait 0.1");
        string saved = Rows("#########", "#rr#..#.#", "#rr#..#.#", "#rr#..#.#", "#########");
        Assert.Equal(saved, Saved("0.png"));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Single(Player.Find("Menu"));
        Assert.Equal(saved, Pictures.Rows(Player.Find("Level(Clone)").First().transform.GetChild(0).GetComponent<Image>().sprite.texture));

        // Escape in a level returns to the menu, and the save of level 3 keeps no grey from the
        // colour chosen there.
        Run("click Level(Clone) 3\nwait 0.2\nclick Colour 3\nkey Escape\nwait 0.1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(Rows(Grey), Saved("3.png"));
        Assert.False(Engine.quitRequested);
        // Escape on the menu quits.
        Run("key Escape");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void PaletteSkipsNearWhiteAndGroupsByWeightedDistanceWithColourNumbersFromOne()
    {
        // A single row of seven pixels, replacing every level: black, red, dark red, near-white,
        // light grey, green and dark green.
        for (int i = 0; i < 14; i++) Pictures.Write(Environment.GetEnvironmentVariable("RESOURCES_PATH"), "" + i, "#rdwlgh");
        Level(0);
        Assert.Equal(5, Picture.colors.Count);
        // x = 3, the near-white pixel, gets no number; red and dark red at x = 1 and 2 share
        // number 2, so six markers use five colours numbered from 1.
        Assert.Equal(new[] { 1f, 2, 2, 3, 4, 5 }, Picture.numb.Select(p => p.z));
        Assert.Equal(new[] { 0f, 1, 2, 4, 5, 6 }, Picture.numb.Select(p => p.x));
    }

    [Fact]
    public void FillStateIsReadFromTheSavedCanvas()
    {
        SaveProgress(0, new[] { "#########", "#rr#..#.#", "#rr#..#.#", "#rr#..#.#", "#########" });
        Level(0);
        // Cells of the filled left region (x = 1 or 2) and of colour 1 are read from the save as
        // filled (w = 1), the others as unfilled.
        Assert.All(Picture.Data_list.Where(d => d.x == 1 || d.x == 2 || d.z == 1), d => Assert.Equal(1, d.w));
        Assert.All(Picture.Data_list.Where(d => d.x > 3 && d.z > 1), d => Assert.Equal(0, d.w));
        // 15 markers minus the 6 of the filled region leaves 9; colour 2 stays unlocked because
        // column 7 is still white.
        Assert.Equal(9, Player.Find("Number(Clone)").Count());
        Assert.True(Colour(2).interactable);
    }

    [Fact]
    public void GreySavedWithTheCanvasIsStillGreyAfterThePngRoundTrip()
    {
        Level(0);
        Run("click Colour 2");
        Tap(1, 1);
        Assert.Equal(Rows("#########", "#rr#..#G#", "#rr#..#G#", "#rr#..#G#", "#########"), Saved("0.png"));
        // Reloading the level reads the save with its 'G' pixels back onto the canvas.
        Level(0);
        Assert.Equal(Rows("#########", "#rr#..#G#", "#rr#..#G#", "#rr#..#G#", "#########"), Canvas);
        // The last chosen colour's grey is cleared by the next choice, which finds it grey still.
        Run("click Colour 3");
        Assert.Equal(Rows("#########", "#rr#GG#.#", "#rr#GG#.#", "#rr#GG#.#", "#########"), Canvas);
    }
}
