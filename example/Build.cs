using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the Unity editor does for a scene: objects made with their inspector values.
/// </summary>
public static class Build
{
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        return go;
    }

    public static GameObject MakeUI(string name, Transform parent, params Type[] components)
    {
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(RectTransform);
        components.CopyTo(all, 1);
        return Make(name, parent, all);
    }

    /// <summary>An Image with a Button whose OnClick makes the call.</summary>
    public static GameObject MakeButton(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = MakeUI(name, parent, typeof(Image), typeof(Button));
        if (onClick != null) go.GetComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    public static GameObject MakeCamera(Vector3 position, float size)
    {
        GameObject go = Make("Main Camera", null, typeof(Camera));
        go.tag = "MainCamera";
        go.transform.position = position;
        go.GetComponent<Camera>().orthographicSize = size;
        return go;
    }

    /// <summary>Missing art: a blank white sprite.</summary>
    public static Sprite Blank(string name, int width = 1, int height = 1)
    {
        Texture2D tex = new Texture2D(width, height);
        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++) tex.SetPixel(x, y, Color.white);
        Sprite s = Sprite.Create(tex, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    /// <summary>A private [SerializeField], as the inspector sets it.</summary>
    public static void Field(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
}
