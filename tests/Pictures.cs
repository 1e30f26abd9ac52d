/*
 * Turns rows of palette characters into PNG pictures and back, so tests can write pictures to disk
 * and compare what the game shows or saves as plain strings. Also splits command scripts for
 * Player and makes a fresh temporary folder for each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Test pictures written as PNG into temporary Resources and persistentData folders, and the player's commands.
/// </summary>
public static class Pictures
{
    /// <summary>
    /// Every character used in a test picture must be listed here or Texture throws; Rows compares
    /// only 8-bit red, green and blue, so entries must differ in those channels.
    /// </summary>
    static readonly Dictionary<char, Color> palette = new Dictionary<char, Color>
    {
        ['#'] = Color.black, ['.'] = Color.white, ['r'] = new Color(1, 0, 0), ['b'] = new Color(0, 0, 1),
        ['g'] = new Color(0, 1, 0), ['d'] = new Color(200 / 255f, 0, 0), ['w'] = new Color(230 / 255f, 230 / 255f, 230 / 255f),
        ['l'] = new Color(200 / 255f, 200 / 255f, 200 / 255f), ['B'] = new Color(0, 0, 253 / 255f), ['E'] = new Color(0, 252 / 255f, 0), ['G'] = Color.grey, ['h'] = new Color(0, 128 / 255f, 0),
    };

    /// <summary>Rows top first, one character a pixel.</summary>
    public static Texture2D Texture(params string[] rows)
    {
        // Width comes from the first row; no mipmaps are made.
        Texture2D tex = new Texture2D(rows[0].Length, rows.Length, TextureFormat.RGBA32, false);
        for (int y = 0; y < rows.Length; y++)
            for (int x = 0; x < rows[0].Length; x++) tex.SetPixel(x, rows.Length - 1 - y, palette[rows[y][x]]);
        return tex;
    }

    public static void Write(string folder, string name, params string[] rows)
    {
        string file = Path.Combine(folder, name + ".png");
        // Creates the folder, including any subfolder in name.
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, Texture(rows).EncodeToPNG());
    }

    /// <summary>The saved picture as rows, top first, in the characters of the palette.</summary>
    public static string Read(string file)
    {
        // LoadImage resizes the 2 × 2 texture to the PNG's size.
        Texture2D tex = new Texture2D(2, 2);
        tex.LoadImage(File.ReadAllBytes(file));
        return Rows(tex);
    }

    public static string Rows(Texture2D tex)
    {
        string s = "";
        // Reads top row first, the order Texture takes its rows in.
        for (int y = tex.height - 1; y >= 0; y--)
        {
            for (int x = 0; x < tex.width; x++)
            {
                Color32 c = tex.GetPixel(x, y);
                // A colour outside the palette shows as '?', so a mismatch is visible in the
                // compared string.
                char k = '?';
                foreach (var p in palette)
                {
                    Color32 q = p.Value;
                    if (q.r == c.r && q.g == c.g && q.b == c.b) k = p.Key;
                }
                s += k;
            }
            s += "\n";
        }
        return s;
    }

    /// <summary>Player commands, one a line.</summary>
    public static void Run(string commands)
    {
        // Each line goes to Player.Command in order.
        foreach (string c in commands.Split('\n')) Player.Command(c);
    }

    public static string TempFolder()
    {
        // A new GUID folder under the system temp folder, so no two calls share files.
        string dir = Path.Combine(Path.GetTempPath(), "colour-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
