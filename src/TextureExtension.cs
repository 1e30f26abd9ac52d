using System.Collections.Generic;
using UnityEngine;

public static class TextureExtension
{
    /// <summary>
    /// Fills the 4-connected area around x, y with fill, through every colour but border, then
    /// applies the texture. Colours are compared as the texture keeps them, 8 bits a channel, so
    /// an area already holding fill is left as it is.
    /// </summary>
    public static void FloodFillBorder(this Texture2D texture, int x, int y, Color fill, Color border)
    {
        Color32 f = fill, b = border;
        Color fillColor = f, borderColor = b;
        var pixels = new Stack<Vector2>();
        pixels.Push(new Vector2(x, y));
        while (pixels.Count != 0)
        {
            Vector2 p = pixels.Pop();
            int px = (int)p.x, py = (int)p.y;
            if (px < 0 || py < 0 || px >= texture.width || py >= texture.height)
                continue;
            Color c = texture.GetPixel(px, py);
            if (c == fillColor || c == borderColor)
                continue;
            texture.SetPixel(px, py, fill);
            pixels.Push(new Vector2(px + 1, py));
            pixels.Push(new Vector2(px - 1, py));
            pixels.Push(new Vector2(px, py + 1));
            pixels.Push(new Vector2(px, py - 1));
        }
        texture.Apply();
    }
}
