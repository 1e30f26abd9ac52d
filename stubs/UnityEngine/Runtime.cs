// Stand-in for the Unity engine (UnityEngine.dll): Input and Time as the player sets them each
// frame, the screen, Application, PlayerPrefs kept in a file, Debug, and WWW over HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool mouseHeld, mouseWasHeld;
        internal static bool mousePresent;

        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 is tracked, so other buttons always give false; Unity also reports buttons
        /// 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !mouseWasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseWasHeld;

        /// <summary>The player's part: the touches of the coming frame. The first touch also moves the mouse, as on a phone.</summary>
        public static void SetTouches(params Touch[] now)
        {
            touches.Clear();
            touches.AddRange(now);
            mouseHeld = now.Length > 0;
            if (now.Length > 0)
            {
                mousePosition = now[0].position;
                mousePresent = true;
            }
        }

        /// <summary>The player's part: a key held during the coming frame.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key); else keys.Remove(key);
        }

        internal static void EndFrame() => mouseWasHeld = mouseHeld;

        internal static void Clear()
        {
            touches.Clear(); keys.Clear();
            mouseHeld = mouseWasHeld = mousePresent = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Time
    {
        static double m_Time;
        public static float time { get => (float)m_Time; internal set => m_Time = value; }
        internal static void Advance(float dt) => m_Time += dt;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// This is the raw deltaTime of the frame, whereas Unity smooths the value over several
        /// frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH, else a persistentData folder in the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                p = string.IsNullOrEmpty(p) ? Path.Combine(Directory.GetCurrentDirectory(), "persistentData") : p;
                Directory.CreateDirectory(p);
                return p;
            }
        }

        /// <summary>OFFLINE=1 makes the network unreachable.</summary>
        public static NetworkReachability internetReachability => Environment.GetEnvironmentVariable("OFFLINE") == "1"
            ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// The address is printed to the console instead of being opened as in Unity, which is how
        /// the tests read it back.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quitRequested = true;
        }
    }

    /// <summary>Integer preferences, kept in PlayerPrefs.txt under persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs;
        static string file;

        static Dictionary<string, int> Prefs
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (prefs == null || f != file)
                {
                    file = f;
                    prefs = File.Exists(f)
                        ? File.ReadAllLines(f).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return prefs;
            }
        }

        static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            // Every change is written to the file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        internal static void Unload() => prefs = null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>A download; a coroutine that yields it resumes when it ends. http_proxy applies.</summary>
    public class WWW
    {
        readonly Task<byte[]> m_Task;

        public WWW(string url)
        {
            m_Task = Fetch(url);
            Engine.downloads.Add(m_Task);
        }

        static async Task<byte[]> Fetch(string url)
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy");
            HttpClientHandler handler = string.IsNullOrEmpty(proxy) ? new HttpClientHandler() : new HttpClientHandler { Proxy = new WebProxy(proxy), UseProxy = true };
            using HttpClient client = new HttpClient(handler);
            return await client.GetByteArrayAsync(url);
        }

        public bool isDone => m_Task.IsCompleted;
        byte[] bytes => m_Task.IsCompletedSuccessfully ? m_Task.Result : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);

        /// <summary>Why the download failed; null while it runs and when it worked.</summary>
        public string error => m_Task.IsFaulted ? m_Task.Exception.InnerException.Message : null;

        /// <summary>A new texture of the downloaded image each time it is read.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }
    }
}
