// Stand-in for the NativeShare plug-in, which hands files and text to the phone's share sheet.
// There is no share sheet here: Share prints what it would hand on.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    readonly List<string> files = new List<string>();
    string text = "";

    public NativeShare AddFile(string filePath)
    {
        files.Add(filePath);
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public void Share() => Debug.Log("Share \"" + text + "\" " + string.Join(", ", files));
}
