/*
 * Tests the daily pictures on the CreateUI menu against a local PicOfDayServer serving two
 * pictures, a and b, each with a grey copy. The constructor fills the built-in resource folders
 * with 100 blank pictures each, starts the server on a free local port and routes the game's web
 * requests to it through http_proxy. Server pictures come before the 100 built-in ones, so level
 * numbers from 100 up and button indexes from 0 up belong to them, newest first. Tests then check
 * the buttons, the picture of the day, the files the game saves for downloaded pictures and their
 * progress, and what happens when the list or a picture cannot be fetched.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Pictures;

public class PicOfDayTests : IDisposable
{
    /// <summary>
    /// 2 × 2 pictures; 'l' is the light grey of an unfilled cell and '.' white.
    /// </summary>
    static readonly string[] A = { "rb", "b." }, AGrey = { "ll", "l." };
    static readonly string[] B = { "gg", "r." }, BGrey = { "ll", "l." };
    static string Rows(params string[] rows) => string.Join("\n", rows) + "\n";

    readonly string data = Pictures.TempFolder();
    readonly string server = Pictures.TempFolder();
    readonly TextWriter console = Console.Out;

    public PicOfDayTests()
    {
        string resources = Pictures.TempFolder();
        // A 1 × 1 white PNG, written as "i.png" and "i-i.png" into each built-in colour and grey
        // folder.
        byte[] blank = Pictures.Texture(".").EncodeToPNG();
        foreach (var (c, g, from) in new[] { ("Topcoloredimages", "Topgrayscaleimages", 0), ("Dailyimages", "Dailygrayscaleimages", 0) })
        {
            Directory.CreateDirectory(Path.Combine(resources, c));
            Directory.CreateDirectory(Path.Combine(resources, g));
            for (int i = from; i < from + 100; i++)
            {
                File.WriteAllBytes(Path.Combine(resources, c, i + ".png"), blank);
                File.WriteAllBytes(Path.Combine(resources, g, i + "-" + i + ".png"), blank);
            }
        }
        Pictures.Write(server, "a", A);
        Pictures.Write(server, "a-grey", AGrey);
        Pictures.Write(server, "b", B);
        Pictures.Write(server, "b-grey", BGrey);

        // Port 0 lets the system pick a free port; the listener is stopped again so the server can
        // bind to that port.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // A background thread does not keep the test process alive; the 200 ms sleep gives the
        // server time to start listening.
        new Thread(() => PicOfDayServer.Main(new[] { server, "" + port })) { IsBackground = true }.Start();
        Thread.Sleep(200);

        Environment.SetEnvironmentVariable("RESOURCES_PATH", resources);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Environment.SetEnvironmentVariable("OFFLINE", null);
        // Every request the game makes goes to the local server through this proxy.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        Console.SetOut(new StringWriter());
    }

    /// <summary>
    /// Restores what the tests change, since environment variables are shared by the whole process.
    /// </summary>
    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("http_proxy", null);
        Environment.SetEnvironmentVariable("OFFLINE", null);
    }

    static void Daily()
    {
        Player.Start("CreateUI");
        // The second wait gives the daily tab time to download the server pictures.
        Run("wait 1\nclick Daily\nwait 1");
    }

    /// <summary>
    /// The image on the n-th button of the daily list.
    /// </summary>
    static Image Shown(int child) => CreateUI.o.content3.GetChild(child).GetChild(0).GetComponent<Image>();
    static Image DayPicture => CreateUI.o.picOfDayTab.transform.GetChild(0).GetChild(0).GetComponent<Image>();
    string Saved(string name) => Pictures.Read(Path.Combine(data, name));

    static void PaintFirstTile()
    {
        // Chooses the tile's colour, then taps the tile's world position.
        Tile t = GameUi.o.tiles[0];
        Run("click Colour " + t.colorNumber);
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(t.x, t.y, 0));
        Run($"tap {p.x} {p.y}");
    }

    [Fact]
    public void TheMenuReadsTheListAndThePictureOfTheDayOpensOnceItsPicturesAreIn()
    {
        Player.Start("CreateUI");
        Run("wait 1");
        Assert.True(DayPicture.enabled);
        // The picture of the day is b, shown in its grey copy.
        Assert.Equal(Rows(BGrey), Pictures.Rows(DayPicture.sprite.texture));
        Assert.Empty(Player.Find("No Picture"));
        Run("click Play Day\nwait 1.5");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // b is level 101: the 100 built-in levels come first, and b is the second server picture.
        Assert.Equal(101, Manager.o.levelNo);
        Assert.Equal(Rows(B), Pictures.Rows(Manager.o.coloredImage.texture));
    }

    [Fact]
    public void TheDailyTabListsServerPicturesFirstSavesThemAndTheirProgress()
    {
        Daily();
        // 2 server pictures plus 100 built-in ones.
        Assert.Equal(102, CreateUI.o.content3.childCount);
        Assert.Equal(Rows(BGrey), Pictures.Rows(Shown(0).sprite.texture));
        Assert.True(Shown(1).enabled);
        // Each download is saved: the colour picture of a as "0dailyColored.png", its grey as
        // "100newdaily.png" and b's grey as "101dailyDup.png".
        Assert.Equal(Rows(A), Saved("0dailyColored.png"));
        Assert.Equal(Rows(AGrey), Saved("100newdaily.png"));
        Assert.Equal(Rows(BGrey), Saved("101dailyDup.png"));

        // Button 0 is the newest picture, b, level 101.
        Run("click Level(Clone) 0\nwait 0.2");
        Assert.Equal(101, Manager.o.levelNo);
        PaintFirstTile();
        Run("pause");
        string painted = Rows("ll", "r.");
        // Progress on b goes to "101newdaily.png", and after Back both the picture of the day and
        // its button show it.
        Assert.Equal(painted, Saved("101newdaily.png"));
        Run("click Back\nwait 0.2");
        Assert.Equal(painted, Pictures.Rows(DayPicture.sprite.texture));
        Assert.Equal(painted, Pictures.Rows(Shown(0).sprite.texture));
    }

    [Fact]
    public void ResetOnAServerPictureRestoresItFromItsCopy()
    {
        Daily();
        // Button 1 is a, level 100, whose progress lives in "100newdaily.png".
        Run("click Level(Clone) 1\nwait 0.2");
        PaintFirstTile();
        Run("pinch -10\npinch 100");
        Assert.Equal(Rows("ll", "b."), Saved("100newdaily.png"));
        Run("click Reset\nwait 0.1");
        // Reset writes the grey copy back over the progress and unfills every tile.
        Assert.Equal(Rows(AGrey), Saved("100newdaily.png"));
        Assert.All(GameUi.o.tiles, t => Assert.False(t.isColored));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RefreshAddsTheButtonOfAPictureAddedToTheServer(bool dailyOpened)
    {
        if (dailyOpened) Daily();
        else { Player.Start("CreateUI"); Run("wait 1"); }
        // A third picture added while the game runs.
        Pictures.Write(server, "c", "bb", "b.");
        Pictures.Write(server, "c-grey", "ll", "l.");
        Run("click Refresh\nwait 1");
        // The refresh adds c at the top: 103 buttons, c saved as "2dailyColored.png", and a moved
        // down to index 2.
        Assert.Equal(103, CreateUI.o.content3.childCount);
        Assert.True(Shown(0).enabled);
        Assert.Equal(Rows("bb", "b."), Saved("2dailyColored.png"));
        Assert.Equal(Rows(AGrey), Pictures.Rows(Shown(2).sprite.texture));
        Run("click Level(Clone) 0\nwait 0.2");
        // c becomes level 102.
        Assert.Equal(102, Manager.o.levelNo);
        Assert.Equal(Rows("bb", "b."), Pictures.Rows(Manager.o.coloredImage.texture));
    }

    /// <summary>A port on this machine where nothing listens, or where every request gets a page that is not the list.</summary>
    static int NoList(bool answers)
    {
        // Port 0 again lets the system choose a free port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        if (!answers) listener.Stop();
        else new Thread(() =>
        {
            while (true)
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    new StreamReader(client.GetStream()).ReadLine();
                    // A valid HTTP reply whose 13-byte body is an HTML page instead of the picture
                    // list.
                    byte[] page = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 13\r\nConnection: close\r\n\r\n<html></html>");
                    client.GetStream().Write(page, 0, page.Length);
                }
        }) { IsBackground = true }.Start();
        return port;
    }

    [Theory]
    [InlineData("offline")]
    [InlineData("server down")]
    [InlineData("not the list")]
    public void TheNextStartWithoutTheListStillListsTheSavedServerPictures(string start)
    {
        // The first start downloads and saves everything while the server is up.
        Daily();
        // The second start runs without the list: offline, with the proxy on a closed port, or
        // with a proxy that answers every request with the HTML page.
        if (start == "offline") Environment.SetEnvironmentVariable("OFFLINE", "1");
        else Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + NoList(start == "not the list"));
        Daily();
        // All 102 buttons and the picture of the day are rebuilt from the saved files.
        Assert.Equal(102, CreateUI.o.content3.childCount);
        Assert.True(Shown(1).enabled);
        Assert.Equal(Rows(AGrey), Pictures.Rows(Shown(1).sprite.texture));
        Assert.Equal(Rows(BGrey), Pictures.Rows(DayPicture.sprite.texture));
        Run("click Level(Clone) 1\nwait 0.2");
        Assert.Equal(100, Manager.o.levelNo);
        Assert.Equal(Rows(A), Pictures.Rows(Manager.o.coloredImage.texture));
    }

    [Fact]
    public void AFailedDownloadIsNotSavedAndTheNextStartAsksForItAgain()
    {
        Player.Start("CreateUI");
        Run("wait 1");
        // With both files of a removed, its download fails on the next Daily.
        File.Delete(Path.Combine(server, "a.png"));
        File.Delete(Path.Combine(server, "a-grey.png"));
        Run("click Daily\nwait 1");
        // Neither file of a is written after the failed download.
        Assert.False(File.Exists(Path.Combine(data, "0dailyColored.png")));
        Assert.False(File.Exists(Path.Combine(data, "100newdaily.png")));
        Pictures.Write(server, "a", A);
        Pictures.Write(server, "a-grey", AGrey);
        // The next start downloads a again and saves both files.
        Daily();
        Assert.Equal(Rows(A), Saved("0dailyColored.png"));
        Assert.Equal(Rows(AGrey), Saved("100newdaily.png"));
    }

    [Fact]
    public void AfterARefreshWithAPictureGoneThePictureOfTheDayStillOpens()
    {
        Daily();
        // After b.png is gone, the refresh leaves a as the picture of the day, level 100.
        File.Delete(Path.Combine(server, "b.png"));
        Run("click Refresh\nwait 1\nclick Play Day\nwait 1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(100, Manager.o.levelNo);
        Assert.Equal(Rows(A), Pictures.Rows(Manager.o.coloredImage.texture));
    }
}
