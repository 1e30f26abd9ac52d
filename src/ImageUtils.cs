/*
 * Flood-fills a Texture2D. Every pixel that matches the start pixel's color and is reached through
 * up, down, left or right steps becomes the replacement color. Each popped point fills its whole
 * vertical run, and the neighbouring columns get one seed per matching stretch on an explicit
 * stack. One Apply at the end uploads all the changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public static class ImageUtils
{
    public struct Point
    {
        public int x, y;

        public Point(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static void FloodFill(Texture2D texture, Point pt,
        Color targetColor, Color replacementColor)
    {
        

        // The targetColor argument is replaced by the actual color at pt.
        targetColor = texture.GetPixel(pt.x, pt.y);
        // Without this return, filled pixels would still match the target, and the loop would
        // never end.
        if (targetColor.Equals(replacementColor))
        {
            Debug.Log(targetColor + "MATCH_COLOR...");
            return;
        }

        var pixels = new Stack<Point>();
        pixels.Push(pt);
        while (pixels.Count != 0)
        {
            Point temp = pixels.Pop();
            int y1 = temp.y;
            // Walks down the column to just past the run's lowest matching pixel; y1++ then steps
            // back onto it.
            while (y1 >= 0 && texture.GetPixel(temp.x, y1) == targetColor)
            {
                y1--;
            }

            y1++;
            bool spanLeft = false;
            bool spanRight = false;
            while (y1 < texture.height && texture.GetPixel(temp.x, y1) == targetColor)
            {
                texture.SetPixel(temp.x, y1, replacementColor);

                // spanLeft and spanRight push one seed per unbroken stretch of matching
                // neighbours. A neighbour column matching at y=5..9 gets one seed at y=5, and a
                // later stretch gets its own seed.
                if (!spanLeft && temp.x > 0 && texture.GetPixel(temp.x - 1, y1) == targetColor)
                {
                    pixels.Push(new Point(temp.x - 1, y1));
                    spanLeft = true;
                }
                else if (spanLeft && temp.x > 0 && texture.GetPixel(temp.x - 1, y1) != targetColor)
                {
                    spanLeft = false;
                }

                if (!spanRight && temp.x < texture.width - 1 && texture.GetPixel(temp.x + 1, y1) == targetColor)
                {
                    pixels.Push(new Point(temp.x + 1, y1));
                    spanRight = true;
                }
                else if (spanRight && temp.x < texture.width - 1 && texture.GetPixel(temp.x + 1, y1) != targetColor)
                {
                    spanRight = false;
                }

                y1++;
            }
        }
        // SetPixel changes stay on the CPU until Apply uploads them.
        texture.Apply();
    }
}
