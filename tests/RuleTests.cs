/*
 * Unit tests of the flood fills and the radial progress bar that build textures and components
 * directly, without loading scenes. The assembly-wide attribute runs tests one at a time, since
 * they share Engine state, environment variables and Console output. Texture and Rows use a small
 * palette of their own, and Bar wires a ProgressRadialBehaviour to a text and a completion counter
 * by reflection so frames can be stepped and counted.
 */
using System.Reflection;
using ProgressBar;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    static Texture2D Texture(params string[] rows)
    {
        // Rows top first; '#' black, '.' white, 'r' red, 'g' grey.
        var tex = new Texture2D(rows[0].Length, rows.Length, TextureFormat.RGBA32, false);
        for (int y = 0; y < rows.Length; y++)
            for (int x = 0; x < rows[0].Length; x++)
                tex.SetPixel(x, rows.Length - 1 - y, rows[y][x] switch { '#' => Color.black, 'r' => new Color(1, 0, 0), 'g' => Color.grey, _ => Color.white });
        return tex;
    }

    static string Rows(Texture2D tex)
    {
        var s = "";
        for (int y = tex.height - 1; y >= 0; y--)
        {
            for (int x = 0; x < tex.width; x++)
            {
                Color32 c = tex.GetPixel(x, y);
                // Decodes by the first channel test that fits: red 0 is black, green 0 is red, red
                // 128 is grey and full white is '.', anything else 'b'.
                s += c.r == 0 ? '#' : c.g == 0 ? 'r' : c.r == 128 ? 'g' : c.b == 255 && c.r == 255 ? '.' : 'b';
            }
            s += "\n";
        }
        return s;
    }

    [Fact]
    public void FloodFillBorderFillsThroughOtherColoursUpToTheBorder()
    {
        var tex = Texture(".....", ".###.", ".#r.#", ".###.", ".....");
        // Starts at (3, 2), the white pixel of the middle row, and fills through the red pixel
        // until it meets black on every side.
        tex.FloodFillBorder(3, 2, Color.grey, Color.black);
        Assert.Equal(".....\n.###.\n.#gg#\n.###.\n.....\n", Rows(tex));

        // Again on the filled area: it already holds the fill colour, so nothing changes and the fill ends.
        tex.FloodFillBorder(2, 2, Color.grey, Color.black);
        Assert.Equal(".....\n.###.\n.#gg#\n.###.\n.....\n", Rows(tex));
    }

    [Fact]
    public void ImageUtilsFloodFillTakesOnlyTheStartColourAndLeavesAFilledAreaAlone()
    {
        var tex = Texture("..r..", "..r..", "..r..");
        // Starting at the bottom left, only white pixels take the grey; the red column stops the
        // fill, so columns 0 and 1 turn grey.
        ImageUtils.FloodFill(tex, new ImageUtils.Point(0, 0), Color.white, Color.grey);
        Assert.Equal("ggr..\nggr..\nggr..\n", Rows(tex));

        var same = Texture("g.", "..");
        // The start pixel (0, 1) is the grey top left, not white, so nothing changes.
        ImageUtils.FloodFill(same, new ImageUtils.Point(0, 1), Color.white, Color.grey);
        Assert.Equal("g.\n..\n", Rows(same));
    }

    /// <summary>
    /// Engine.Reset first, so earlier frames and objects do not affect this bar; speed 0.5 with
    /// TriggerOnComplete set.
    /// </summary>
    static ProgressRadialBehaviour Bar(out GameObject circlebar, out Text text, out int[] completions)
    {
        Engine.Reset();
        var go = new GameObject("bar");
        var bar = go.AddComponent<ProgressRadialBehaviour>();
        bar.ProgressSpeed = 0.5f;
        bar.TriggerOnComplete = true;
        bar.circlebar = circlebar = new GameObject("circlebar");
        text = new GameObject("text").AddComponent<Text>();
        // The text field and the completion event are private, so reflection reaches them.
        typeof(ProgressRadialBehaviour).GetField("m_AttachedText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bar, text);
        // The count goes in an array because a lambda cannot capture an out parameter.
        var done = completions = new int[1];
        var onComplete = (ProgressBar.Utils.OnCompleteEvent)typeof(ProgressRadialBehaviour)
            .GetField("OnCompleteMethods", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(bar);
        onComplete.AddListener(() => done[0]++);
        return bar;
    }

    [Fact]
    public void ProgressRadialFillsToCompleteOnceAndHidesCirclebar()
    {
        var bar = Bar(out var circlebar, out var text, out var completions);
        Engine.Frame();
        // A single frame advances the bar to 2 %.
        Assert.Equal("2 %", text.text);
        // After 90 more frames the bar is full, has fired completion once and has hidden
        // circlebar.
        for (int i = 0; i < 90; i++) Engine.Frame();
        Assert.Equal("100 %", text.text);
        Assert.Equal(1f, bar.GetComponent<Image>().fillAmount);
        Assert.Equal(1, completions[0]);
        Assert.False(circlebar.activeSelf);
    }

    [Fact]
    public void ProgressRadialValuesClampToAHundredPercent()
    {
        var bar = Bar(out _, out _, out _);
        // Values set or added are clamped to the range 0 to 100.
        bar.Value = 150;
        Assert.Equal(100, bar.Value);
        bar.Value = -20;
        Assert.Equal(0, bar.Value);
        bar.IncrementValue(25);
        Assert.Equal(25, bar.Value);
        bar.IncrementValue(200);
        Assert.Equal(100, bar.Value);
        bar.DecrementValue(500);
        Assert.Equal(0, bar.Value);
    }
}
