// The start's scene-building helpers: what the Unity editor's scene files would hold, made in code.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    // A new scene (or prefab) object named name under parent, active unless told otherwise.
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    // An object named name under parent that carries the component T, which is returned.
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    // A UI Text with its first words.
    public static Text Text(string name, GameObject parent, string text = "", bool active = true)
    {
        var t = Add<Text>(name, parent, active);
        t.text = text;
        return t;
    }

    // Blank placeholder art: an 8x8 sprite (its texture) named name.
    public static Sprite Sprite(string name)
    {
        return UnityEngine.Sprite.Create(new Texture2D(8, 8) { name = name }, new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
    }

    // A silent one-second clip named name.
    public static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 44100, 1, 44100, false);
    }

    // The piano's clips, named by the songs' note names (c4, f4m for F sharp 4): [k] is note number k + 20 (c4 is 60), up to 108.
    public static AudioClip[] Piano()
    {
        string[] n = { "c", "cm", "d", "dm", "e", "f", "fm", "g", "gm", "a", "am", "b" };
        var clips = new AudioClip[89];
        for (int k = 0; k < clips.Length; k++)
        {
            string s = n[(k + 20) % 12];
            clips[k] = Clip(s.Substring(0, 1) + ((k + 20) / 12 - 1) + s.Substring(1));
        }
        return clips;
    }
}

// Boots the game as the engine would: the scenes, prefabs and servers registered, the first scene loaded.
public static class Game
{
    public static void Boot(string persistentDataPath)
    {
        Host.Reset(persistentDataPath);
        Host.RegisterScene("Setting", MenuScene.Build);
        Host.RegisterScene("Loading", PlayScene.BuildLoading);
        Host.RegisterScene("Play 2", PlayScene.BuildPlay);
        PlayScene.MakePrefabs();
        Servers.Register();
        Host.LoadScene("Setting");
    }
}
