// The play scene's prefabs (notes, obstacles, diamonds, scenery, effects, popups) and the ranking panel and its item.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
    public static GameObject Enemy, Enemy2, EndNote, EndNote2, Obstacle, Diamond, Road, Boom, PrefectBoom, BallBoom,
        Perfect, Good, Miss, Combo, SubHp, AddDiamond;
    public static GameObject[] Scenery;
    public static AudioClip[] Piano;

    // A prefab root named name: kept out of the scenes, and its later children with it.
    static GameObject P(string name) => Host.Prefab(new GameObject(name));

    // An axis-aligned trigger box of size s on go.
    public static BoxCollider Box(GameObject go, float x, float y, float z)
    {
        var b = go.AddComponent<BoxCollider>();
        b.size = new Vector3(x, y, z);
        b.isTrigger = true;
        return b;
    }

    // A note: its box (enemy2: good, miss, music start) and its perfect-zone child, wider so that a ball coming
    // from the side meets it first (perfect), shorter so that a ball waiting in the lane meets the note first (good).
    static GameObject Note(string name)
    {
        var go = P(name);
        Box(go, 0.4f, 0.4f, 0.8f);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<enemy2>().BoomOnNote = Boom;
        var zone = Build.Obj("PrefectZone", go);
        Box(zone, 0.9f, 0.4f, 0.27f);
        zone.AddComponent<PrefectControl>().prefect = PrefectBoom;
        return go;
    }

    // An obstacle (takes HP) or a diamond (a gem).
    static GameObject Thing(string name, bool diamond)
    {
        var go = P(name);
        Box(go, 0.3f, 0.3f, 0.3f);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<ZhuangaiwuAndDiamond>().IsDiamond = diamond;
        return go;
    }

    // A UI popup (Perfect, Good, Miss, Combo...) with its words.
    static GameObject Popup(string name, string text)
    {
        var go = P(name);
        Build.Text("Text", go, text);
        return go;
    }

    static GameObject Effect(string name)
    {
        var go = P(name);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    public static void Make()
    {
        Piano = Build.Piano();
        Boom = Effect("Boom");
        PrefectBoom = Effect("PrefectBoom");
        BallBoom = Effect("BallBoom");
        Enemy = Note("Enemy");
        Enemy2 = Note("Enemy2");
        EndNote = Note("EndNote");
        EndNote2 = Note("EndNote2");
        Obstacle = Thing("Zhuangaiwu", false);
        Diamond = Thing("Diamond", true);
        Scenery = new[] { "Tree", "House", "Lamp" }.Select(n => { var g = P(n); g.AddComponent<MeshRenderer>(); return g; }).ToArray();
        Road = P("Road");
        Road.AddComponent<MeshRenderer>();
        Perfect = Popup("Perfect", "Perfect");
        Good = Popup("Good", "Good");
        Miss = Popup("Miss", "Miss");
        Combo = Popup("Combo", "Combo");
        SubHp = Popup("SubHp", "-HP");
        AddDiamond = Popup("AddDiamond", "+1");
        Host.RegisterResource("Combos", Combo);
        Host.RegisterResource("Prefabs/RankingPanel/Item_Other", RankingItem());
    }

    // A line of the ranking list, as RankingPanel fills it.
    static GameObject RankingItem()
    {
        var go = P("Item_Other");
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(900, 120);
        foreach (var n in new[] { "User_Number", "User_Name", "User_Grade" }) Build.Text(n, go);
        Build.Add<Image>("User_Cower", go);
        Build.Add<Image>("User_Imge", Build.Obj("Mask", go));
        return go;
    }

    // The ranking panel that RankingPanel drives: its title, World / Friends tabs, the scrolled list and the no-network note.
    public static GameObject RankingPanel(GameObject parent)
    {
        var go = Build.Obj("RankingPanel", parent);
        go.AddComponent<CanvasGroup>();
        go.AddComponent<Animator>();
        var show = Build.Obj("ShowPanel", go);
        Build.Text("RankingName", Build.Text("MusicName", show).gameObject);
        foreach (var n in new[] { "Global", "Friends" })
        {
            var tab = Build.Add<Image>(n, show).gameObject;
            Build.Text("Text", tab, n == "Global" ? "World" : n);
            Build.Add<Button>("Btn", tab);
        }
        var view = Build.Obj("Scroll View", go);
        Build.Obj("Content", Build.Obj("Viewport", view));
        Build.Add<Scrollbar>("Scrollbar Vertical", view);
        var p = go.AddComponent<RankingPanel>();
        p.Crown = new[] { "crown1", "crown2", "crown3" }.Select(Build.Sprite).ToArray();
        p.Cowers = p.Crown;
        p.DefaultAvator = Build.Sprite("avatar");
        p.NotnetWork = Build.Obj("NotNetwork", go, false);
        Build.Text("Text", p.NotnetWork, "Not signed in or no network");
        return go;
    }
}
