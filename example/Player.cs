/*
 * Drives a game without a screen. Start resets the engine, clears every static singleton field
 * named o, registers one game's scenes and loads scene 0. Command turns one text line into clicks,
 * touches, key presses, scroll positions or a printout of the object tree, and most commands
 * advance the game through Frame. Touch state carries over between commands in held, finger and
 * next: press queues a Began touch, drag queues a Moved one, frames in between send a Stationary
 * touch while held, and release ends the touches. Find and Tree walk only active objects, depth
 * first from Engine.Roots.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: registers a game's scenes, loads scene 0, runs frames and delivers the typed input.
/// </summary>
public static class Player
{
    public static readonly List<string> Games = new List<string> { "CreateUI", "Home" };

    /// <summary>
    /// held means a finger is down; frames with no new touch event then send a Stationary touch at
    /// finger.
    /// </summary>
    static bool held;
    static Vector2 finger;
    /// <summary>
    /// A touch sent only on the next Frame, then cleared.
    /// </summary>
    static Touch? next;

    /// <summary>A fresh engine with the game's scenes, scene 0 loaded; the scripts' singletons cleared.</summary>
    public static void Start(string game)
    {
        Engine.Reset();
        // Across the assembly holding Manager, each public static field named o whose type is its
        // own class is set to null, so a restart cannot see objects left from the previous run.
        foreach (Type t in typeof(Manager).Assembly.GetTypes())
        {
            FieldInfo o = t.GetField("o", BindingFlags.Public | BindingFlags.Static);
            if (o != null && o.FieldType == t) o.SetValue(null, null);
        }
        held = false;
        next = null;
        // Any game name other than "Home" registers the CreateUI scenes.
        if (game == "Home") HomeScenes.Register();
        else CreateUIScenes.Register();
        Engine.LoadScene(0);
    }

    /// <summary>Runs one command; false once the player is to end.</summary>
    public static bool Command(string line)
    {
        // Empty entries are dropped, so blank lines and extra spaces are no-ops.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // The invariant culture makes "0.5" parse the same under every system locale.
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "wait":
                // Runs 30 frames per second of waiting, so "wait 1.5" is 45 frames; it stops early
                // once the game asks to quit.
                for (int i = Mathf.RoundToInt(F(1) * 30); i > 0 && !Engine.quitRequested; i--) Frame();
                break;
            case "click":
                // NAME, or NAME N for the Nth of the buttons so named (from 0).
                string name = string.Join(" ", w.Skip(1));
                int nth = 0;
                // The whole rest of the line is tried as a name first. Only if nothing matches and
                // the last word is an integer does that word become the index. Example: "click
                // Colour 3 1" looks for "Colour 3 1", then for the second usable "Colour 3".
                if (!Find(name).Any() && w.Length > 2 && int.TryParse(w[^1], out nth)) name = string.Join(" ", w.Skip(1).SkipLast(1));
                Button b = Find(name).Select(g => g.GetComponent<Button>())
                    .Where(x => x != null && x.enabled && x.interactable).Skip(nth).FirstOrDefault();
                if (b == null) Console.WriteLine("no button " + string.Join(" ", w.Skip(1)));
                else
                {
                    // Listeners are invoked directly, then one frame runs so their effects show.
                    b.onClick.Invoke();
                    Frame();
                }
                break;
            case "tap":
                // A tap takes two frames: a Began touch, then no touch.
                Command("press " + w[1] + " " + w[2]);
                Command("release");
                break;
            case "press":
                held = true;
                finger = new Vector2(F(1), F(2));
                next = new Touch { position = finger, phase = TouchPhase.Began };
                Frame();
                break;
            case "drag":
                Vector2 to = new Vector2(F(1), F(2));
                // The delta is the move since the last finger position: press 100 200, then drag
                // 130 180, gives (30, −20).
                next = new Touch { position = to, deltaPosition = to - finger, phase = TouchPhase.Moved };
                finger = to;
                Frame();
                break;
            case "release":
                held = false;
                Frame();
                break;
            case "pinch":
                // Two fingers either side of the centre, their distance shrinking by D in this frame; they lift in the next.
                float d = F(1), before = 300 + Mathf.Max(0, d), after = before - d;
                Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f), half = new Vector2(1, 0);
                Input.SetTouches(
                    new Touch { fingerId = 0, position = centre - half * (after / 2), deltaPosition = half * ((before - after) / 2), phase = TouchPhase.Moved },
                    new Touch { fingerId = 1, position = centre + half * (after / 2), deltaPosition = half * ((after - before) / 2), phase = TouchPhase.Moved });
                // Calls Engine.Frame directly so Frame does not replace the two touches; the Frame
                // after that sends no touch, which is the lift.
                Engine.Frame();
                held = false;
                Frame();
                break;
            case "key":
                // The key is held for exactly one frame.
                KeyCode key = Enum.Parse<KeyCode>(w[1]);
                Input.SetKey(key, true);
                Frame();
                Input.SetKey(key, false);
                break;
            case "scroll":
                // The last word is the new y; the words before it are the object's name. The error
                // message prints only the first word of the name.
                GameObject content = Find(string.Join(" ", w.Skip(1).SkipLast(1))).FirstOrDefault();
                if (content == null) Console.WriteLine("no object " + w[1]);
                else content.transform.position = new Vector3(content.transform.position.x, F(w.Length - 1), content.transform.position.z);
                break;
            case "pause":
                // The message is sent without running a frame.
                Engine.Broadcast("OnApplicationPause", true);
                break;
            case "tree":
                foreach (GameObject root in Engine.Roots) Tree(root, 0);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command " + w[0]);
                break;
        }
        return !Engine.quitRequested;
    }

    static void Frame()
    {
        // The order of priority is the queued event, then a Stationary held finger, then no
        // touches at all.
        if (next != null) Input.SetTouches(next.Value);
        else if (held) Input.SetTouches(new Touch { position = finger, phase = TouchPhase.Stationary });
        else Input.SetTouches();
        next = null;
        Engine.Frame();
    }

    /// <summary>The active objects named name, in the order tree shows them.</summary>
    public static IEnumerable<GameObject> Find(string name) => Engine.Roots.SelectMany(All).Where(g => g.name == name);

    /// <summary>
    /// An inactive object is skipped together with its whole subtree, even children that are
    /// themselves active.
    /// </summary>
    static IEnumerable<GameObject> All(GameObject go)
    {
        if (!go.activeSelf) yield break;
        yield return go;
        foreach (Transform child in go.transform)
            foreach (GameObject g in All(child.gameObject)) yield return g;
    }

    static void Tree(GameObject go, int depth)
    {
        if (!go.activeSelf) return;
        Console.WriteLine(new string(' ', depth * 2) + go.name + Describe(go));
        foreach (Transform child in go.transform) Tree(child.gameObject, depth + 1);
    }

    /// <summary>
    /// White is left out; other colours print as 0–255 RGBA, so (1, 0.5, 0, 1) gives " colour
    /// 255,128,0,255".
    /// </summary>
    static string Colour(Color c) => c == Color.white ? "" : $" colour {(int)Math.Round(c.r * 255)},{(int)Math.Round(c.g * 255)},{(int)Math.Round(c.b * 255)},{(int)Math.Round(c.a * 255)}";
    static string Picture(Sprite s) => s == null ? " no sprite" : $" sprite '{s.name}' {s.texture.width}x{s.texture.height}";
    static string V(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z);

    /// <summary>What a person would see of the object.</summary>
    static string Describe(GameObject go)
    {
        string s = "";
        if (go.GetComponent<Camera>() is Camera cam)
            s += " camera size " + cam.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture) + (cam.enabled ? "" : " off");
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer r) s += Picture(r.sprite) + Colour(r.color);
        if (go.GetComponent<Image>() is Image img)
            s += img.enabled ? Picture(img.sprite) + Colour(img.color) + (img.fillAmount < 1 ? $" fill {img.fillAmount:0.##}" : "") : " image hidden";
        if (go.GetComponent<Text>() is Text t && t.text != "") s += " \"" + t.text + "\"";
        if (go.GetComponent<TextMesh>() is TextMesh tm && tm.text != "") s += " \"" + tm.text + "\"";
        if (go.GetComponent<Button>() is Button b && !b.interactable) s += " not interactable";
        return s + " at " + V(go.transform.position);
    }
}
