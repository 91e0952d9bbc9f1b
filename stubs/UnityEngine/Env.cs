// Stand-in for Unity's engine (UnityEngine): Time, Input, Event, Screen, Application, PlayerPrefs, Debug, Resources, WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
        public static float time => (float)Host.time;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319, Mouse0 = 323
    }

    public static class Input
    {
        internal class State { public bool down, held; public Vector3? pos; public HashSet<KeyCode> keys = new HashSet<KeyCode>(); }
        internal static State next = new State(), now = new State();
        public static Vector3 mousePosition { get; internal set; }
        public static Vector2 mouseScrollDelta { get; internal set; }
        /// <summary>
        /// Only button 0 is tracked: any other button reads false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int b) => b == 0 && now.down;
        public static bool GetMouseButton(int b) => b == 0 && now.held;
        public static bool GetKeyDown(KeyCode k) => now.keys.Contains(k);
        internal static void Begin()
        {
            now = next; next = new State();
            if (now.pos != null) mousePosition = now.pos.Value;
        }
        internal static void Clear() { now = new State(); mouseScrollDelta = Vector2.zero; }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8 }

    public class Event
    {
        public EventType type;
        public Vector2 mousePosition;
        public static Event current = new Event { type = EventType.Repaint };
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1080 by 1920 pixels, whereas Unity reports the real display size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        /// <summary>
        /// The platform always reads LinuxPlayer, so branches for Android or iPhone never run here.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "game-data");
        public static bool runInBackground;
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
        public static void Quit() => Console.WriteLine("Quit");
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> d = new Dictionary<string, object>();
        /// <summary>
        /// Values stay in memory and reach playerprefs.txt only through Save, whereas Unity also
        /// writes them when the application quits; Host.Reset reloads the file.
        /// </summary>
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        public static int GetInt(string key, int defaultValue = 0) => d.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => d.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => d.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => d[key] = value;
        public static void SetFloat(string key, float value) => d[key] = value;
        public static void SetString(string key, string value) => d[key] = value ?? "";
        public static bool HasKey(string key) => d.ContainsKey(key);
        public static void DeleteKey(string key) => d.Remove(key);
        public static void DeleteAll() => d.Clear();
        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s) => System.Text.RegularExpressions.Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
        // One line per key: type (i, f or s) TAB key TAB value.
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllLines(File, d.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
                (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Esc(p.Key) + "\t" +
                (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Esc(p.Value.ToString()))));
        }
        internal static void Load()
        {
            d.Clear();
            if (!System.IO.File.Exists(File)) return;
            foreach (var line in System.IO.File.ReadAllLines(File))
            {
                var p = line.Split('\t');
                if (p.Length < 3) continue;
                string k = Unesc(p[1]), v = Unesc(p[2]);
                d[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
        /// <summary>
        /// bytes re-encodes the text as UTF-8, so a binary file read through ReadAllText does not
        /// come back byte for byte, unlike Unity's raw file bytes.
        /// </summary>
        public byte[] bytes => Encoding.UTF8.GetBytes(text);
        public override string ToString() => text;
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            if (Host.resources.TryGetValue(path, out var o))
            {
                if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
                return type.IsInstanceOfType(o) ? o : null;
            }
            // Beyond registered objects, only text files under ResourcesPath load here; any other
            // asset type gives null.
            if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
            foreach (var ext in new[] { ".txt", ".json", ".bytes", "" })
            {
                var f = Path.Combine(Host.ResourcesPath, path + ext);
                if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public void AddField(string name, string value) => fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? ""));
        public void AddField(string name, int value) => AddField(name, value.ToString(CultureInfo.InvariantCulture));
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
    }

    public class WWW : IDisposable
    {
        readonly int doneFrame = Time.frameCount + 1;
        public string url { get; }
        public string error { get; }
        public byte[] bytes { get; } = new byte[0];
        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers = null)
        {
            this.url = url;
            try
            {
                // The request is answered at once by the handler registered for the host, with no
                // network; an unknown host gives an error, and isDone still waits one frame.
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    if (!Host.servers.TryGetValue(new Uri(url).Host, out var h)) throw new Exception();
                    bytes = h(url, postData) ?? new byte[0];
                }
                else
                {
                    var f = url.StartsWith("file://") ? url.Substring(7) : url;
                    if (!File.Exists(f)) { error = "Couldn't open file " + f; return; }
                    bytes = File.ReadAllBytes(f);
                }
            }
            catch (Exception) { error = "Cannot resolve destination host"; bytes = new byte[0]; }
        }
        public bool isDone => Time.frameCount >= doneFrame;
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture { get { var t = new Texture2D(8, 8); t.LoadImage(bytes); return t; } }
        public void Dispose() { }
    }
}
