// The start: boots the game (scene Setting) and runs the typed commands of README.md, one a line, until quit or the end of input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The persistent data folder (PlayerPrefs file): $GAME_SAVE, else save/ under the current directory.
    public static void Main()
    {
        string save = Environment.GetEnvironmentVariable("GAME_SAVE");
        Game.Boot(string.IsNullOrEmpty(save) ? Path.GetFullPath("save") : save);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Commands.Run(line, Console.Out);
        PlayerPrefs.Save();
    }
}

// The commands: the engine's part of the player's input (touches, swipes, keys, UI buttons and sliders) and what the screen shows.
public static class Commands
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Run(string line, TextWriter o)
    {
        // Words split by spaces; "quoted words" keep their spaces (paths such as "Main Camera").
        string[] a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
        if (a.Length == 0) return;
        float F(int i) => float.Parse(a[i], Inv);
        try
        {
            switch (a[0])
            {
                case "frames": Host.Frames(int.Parse(a[1], Inv)); break;
                case "tap": Host.Tap(F(1), F(2)); Host.Frame(); break;
                case "drag": Host.Drag(F(1), F(2), F(3), F(4)); break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Host.Frame(); break;
                case "click": Click(a[1], a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : null, o); break;
                case "slide":
                    Slider s = GameObject.Find(a[1])?.GetComponent<Slider>();
                    if (s == null) o.WriteLine("no active slider " + a[1]); else s.value = F(2);
                    break;
                case "screen": Screen(o); break;
                case "prefs": Prefs(o); break;
                case "quit": break;
                default: o.WriteLine("unknown command: " + a[0] + " (frames, tap, drag, key, click, slide, screen, prefs, quit)"); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
        {
            o.WriteLine("bad arguments: " + line);
        }
    }

    static IEnumerable<GameObject> Active => Host.SceneObjects.Where(g => g.activeInHierarchy);

    public static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    // TARGET: a component type (its first active and enabled instance), else an object's path (the object and its components;
    // of an inactive object only its own methods, as a button's call may show one, e.g. Panel SetActive true).
    static void Click(string target, string method, string arg, TextWriter o)
    {
        Component byType = Active.SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == target && (!(c is Behaviour b) || b.enabled));
        GameObject go = byType == null ? GameObject.Find(target) ?? Host.SceneObjects.FirstOrDefault(g => ("/" + PathOf(g.transform)).EndsWith("/" + target.TrimStart('/'))) : null;
        if (byType == null && go == null) { o.WriteLine("no component or object " + target); return; }
        IEnumerable<object> owners = byType != null ? new object[] { byType } : new object[] { go }.Concat(go.activeInHierarchy ? go.GetComponents<Component>() : new Component[0]);
        foreach (object owner in owners)
            foreach (MethodInfo m in owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length != (arg == null ? 0 : 1)) continue;
                object[] args = arg == null ? null : new[] { Parse(arg, ps[0].ParameterType) };
                try
                {
                    if (m.Invoke(m.IsStatic ? null : owner, args) is IEnumerator e) ((MonoBehaviour)owner).StartCoroutine(e);
                }
                catch (TargetInvocationException x)
                {
                    o.WriteLine(x.InnerException.GetType().Name + ": " + x.InnerException.Message + " (in " + owner.GetType().Name + "." + method + ")");
                }
                return;
            }
        o.WriteLine(target + " has no public method " + method + (arg == null ? " without argument" : " with one argument"));
    }

    static object Parse(string arg, Type t)
    {
        if (t == typeof(bool)) return bool.Parse(arg);
        if (t == typeof(int)) return int.Parse(arg, Inv);
        if (t == typeof(float)) return float.Parse(arg, Inv);
        if (t.IsEnum) return Enum.Parse(t, arg, true);
        return arg;
    }

    // Each active Text (path: text; empty ones left out), each active Slider (path: value), the sounds played since the last screen.
    static void Screen(TextWriter o)
    {
        foreach (Text t in Active.SelectMany(g => g.GetComponents<Text>()).Where(t => t.enabled && t.text != ""))
            o.WriteLine(PathOf(t.transform) + ": " + t.text.Replace("\n", "\\n"));
        foreach (Slider s in Active.SelectMany(g => g.GetComponents<Slider>()).Where(s => s.enabled))
            o.WriteLine(PathOf(s.transform) + ": " + s.value.ToString(Inv));
        o.WriteLine("sounds: " + string.Join(" ", Host.TakeSounds()));
    }

    // The PlayerPrefs, as saved in the persistent data folder (key = value).
    static void Prefs(TextWriter o)
    {
        PlayerPrefs.Save();
        foreach (string l in File.ReadAllLines(Path.Combine(Application.persistentDataPath, "playerprefs.txt")))
        {
            string[] p = l.Split('\t');
            o.WriteLine(p[1] + " = " + p[2]);
        }
    }
}
