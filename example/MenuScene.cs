// The menu scene "Setting": its objects, components and references, as the Unity editor's scene file would hold them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Make = Build;

public static class MenuScene
{
    // Prefabs that only the menu instantiates (made again after a Host.Reset destroys them).
    static GameObject fly, panel;

    /// <summary>
    /// Calls f with 0..n-1 and collects the results: N(3, f) is { f(0), f(1), f(2) }.
    /// </summary>
    static T[] N<T>(int n, Func<int, T> f) => Enumerable.Range(0, n).Select(f).ToArray();
    static GameObject O(string name, GameObject parent, bool active = true) => Make.Obj(name, parent, active);
    static Image I(string name, GameObject parent, bool active = true) => Make.Add<Image>(name, parent, active);

    static Text T(string name, GameObject parent, string text = "", bool active = true) => Make.Text(name, parent, text, active);

    // A button (Image + Button) with a Text child "Text".
    static Button Btn(string name, GameObject parent, string text = "")
    {
        // The Image comes first, so every button object also carries an Image that SoundControl's
        // imageColor reads. Label depends on the child being named exactly "Text".
        var b = I(name, parent).gameObject.AddComponent<Button>();
        T("Text", b.gameObject, text);
        return b;
    }

    /// <summary>
    /// Finds the direct child "Text"; without one, Find returns null and GetComponent throws.
    /// </summary>
    static Text Label(Button b) => b.transform.Find("Text").GetComponent<Text>();

    public static void Build()
    {
        // The camera sits at the root; every other menu object hangs under Canvas.
        O("Main Camera", null).AddComponent<Camera>();
        var canvas = O("Canvas", null);
        // Most menu controllers share the Canvas object and reach each other through their static
        // _instance fields.
        canvas.AddComponent<MianControl>();
        canvas.AddComponent<Dragscreen>();
        canvas.AddComponent<JsonDate>();
        canvas.AddComponent<GetandPostHttps>();
        canvas.AddComponent<MoreGameControl>();
        // This AudioSource is later given to SoundControl too, so the click sound and the settings
        // toggles use one source.
        var click = canvas.AddComponent<Josnjiexis>();
        click.audios = canvas.AddComponent<AudioSource>();
        click.ClickClip = Make.Clip("click");

        // The chapter background and the chapter titles (zhangjie1..6: the title in the middle is the chapter).
        var bg = canvas.AddComponent<UIMainBGControl>();
        // The background uses one-element arrays for its Image, object and Animator, plus one
        // sprite for each of the six chapters.
        bg.m_Sprite = new[] { I("BG", canvas) };
        bg.BGobj = new[] { bg.m_Sprite[0].gameObject };
        bg.Myspryt = N(6, i => Make.Sprite("chapter" + (i + 1)));
        bg.anim = new[] { bg.BGobj[0].AddComponent<Animator>() };
        // Scripts are added by Type in order, so title i carries chapter i's script.
        Type[] zhangjie = { typeof(zhangjie1), typeof(zhangjie2), typeof(zhangjie3), typeof(zhangjie4), typeof(zhangjie5), typeof(zhangjie6) };
        var chapters = O("Chapters", canvas);
        Text[] titles = N(6, i => T("Chapter" + (i + 1), chapters));
        for (int i = 0; i < 6; i++)
        {
            titles[i].gameObject.AddComponent(zhangjie[i]);
            // The titles are 370 apart, the same spacing ImageControl.ToChapter uses when it
            // re-centres them.
            titles[i].transform.localPosition = new Vector3(i * 370, 0, 0);
        }
        // ImageControl reaches this array through UISelectMusic._instance to slide the titles.
        canvas.AddComponent<UISelectMusic>().MusicTex = titles.Select(t => t.gameObject).ToArray();

        // The five song cards (Music1..5: the card in the middle is the song), each with its name, composer, lock and three stars.
        Type[] musics = { typeof(Music1), typeof(Music2), typeof(Music3), typeof(Music4), typeof(Music5) };
        var cardsRoot = O("Cards", canvas);
        // ImageControl moves these cards Width apart around the middle card.
        GameObject[] cards = N(5, i => I("Card" + (i + 1), cardsRoot).gameObject);
        canvas.AddComponent<ImagesEmum>();
        var images = canvas.AddComponent<ImageControl>();
        images.Images = cards;
        // One hidden Lock for each card, in card order, so Locks[i] matches Images[i].
        images.Locks = cards.Select(c => T("Lock", c, "locked", false).gameObject).ToArray();
        images.ShowName = T("SongName", canvas);
        canvas.AddComponent<GetRanking>().BeastScore = T("BestScore", canvas);
        // SelectMany keeps card order with three stars each, so star k of card c is at index c * 3
        // + k, as ShowStars expects: 15 stars in all.
        canvas.AddComponent<StarNumControl>().Stars = cards.SelectMany(c => N(3, k => T("Star" + (k + 1), c, "*", false).gameObject)).ToArray();
        var music = canvas.AddComponent<TheMusicControl>();
        // Card i gets Music(i + 1).
        for (int i = 0; i < 5; i++) cards[i].AddComponent(musics[i]);
        // Name and Author texts are made in card order, one of each per card.
        music.Musicmames = cards.Select(c => T("Name", c)).ToArray();
        music.musicauthorname = cards.Select(c => T("Author", c)).ToArray();
        music.zhangjieSizes = titles;
        // These are the piano's 89 clips, with index k for note number k + 20.
        music.audioClip = Make.Piano();
        // Six separate audio objects, assigned in order to Audios through Audios6.
        AudioSource[] au = N(6, i => O("Audio" + (i + 1), canvas).AddComponent<AudioSource>());
        (music.Audios, music.Audios2, music.Audios3, music.Audios4, music.Audios5, music.Audios6) = (au[0], au[1], au[2], au[3], au[4], au[5]);

        // The top bar: stamina, gems, the stamina countdown, the player's avatar.
        var top = O("TopBar", canvas);
        var fit = top.AddComponent<resolution>();
        (fit.QuanmianPosY, fit.NoQuanmianPosY) = (860, 800);
        // The shop root is created here, inactive, so that the stamina controller and the shop
        // tabs can refer to it.
        var shop = O("Shop", canvas, false);
        var stamina = canvas.AddComponent<TheTilizuanshi>();
        // The order is stamina, gems, countdown.
        stamina.Showzuanshitili = new[] { T("Stamina", top), T("Gems", top), T("Countdown", top) };
        stamina.Addzuanshitili = new[] { Btn("AddStamina", top, "+"), Btn("AddGems", top, "+") };
        stamina.Lessages = T("Unlimited", top, "Unlimited", false).gameObject;
        stamina.text3 = T("Log", top, "", false);
        stamina.Shopobj = shop;
        var avatar = canvas.AddComponent<loadText>();
        avatar.image = I("Avatar", top);
        avatar.image.sprite = Make.Sprite("avatar");

        // The settings: sound effects and background music on / off, the Facebook sign-in.
        var settings = O("Settings", canvas);
        var sound = canvas.AddComponent<SoundControl>();
        // toggles[0] is sound effects and toggles[1] background music. Their labels and Images are
        // passed in that same order.
        Button[] toggles = { Btn("Sound", settings), Btn("Music", settings) };
        (sound.MusicTex, sound.PlayMusictex) = (Label(toggles[0]), Label(toggles[1]));
        sound.imageColor = toggles.Select(b => b.GetComponent<Image>()).ToArray();
        sound.audios = click.audios;
        sound.IsPlayBackMusic = false;
        canvas.AddComponent<Fackbooks>().FriendsText = T("FacebookLog", settings, "", false);
        avatar.FaceBookImages = I("FacebookAvatar", settings);

        // The shop: gems and energy tabs; items 0-2 gems, 3-4 energy, 5 energy for gems, 6 unlimited energy; a video on each tab.
        var tabs = canvas.AddComponent<ShopContrpl>();
        // ShopObj[0] is the root that MianControl.Update watches: once it is inactive, the shop
        // flag clears.
        tabs.ShopObj = new[] { shop };
        (tabs.BaoshiBut, tabs.tiliBut) = (Btn("GemsTab", shop), Btn("EnergyTab", shop));
        (tabs.BaoshiObj, tabs.TiliObj) = (O("Gems", shop, false), O("Energy", shop, false));
        var store = canvas.AddComponent<ShopingControl>();
        store.ShopTatel = new[] { Label(tabs.BaoshiBut), Label(tabs.tiliBut) };
        // i < 3 picks the parent, so Item0..2 go under Gems and Item3..6 under Energy.
        store.PayBut = N(7, i => Btn("Item" + i, i < 3 ? tabs.BaoshiObj : tabs.TiliObj, i == 5 ? "10 Energy: 40 Gems" : ""));
        store.Shopings = store.PayBut.Select(Label).ToArray();
        store.Shopingsobj = store.PayBut.Select(b => b.gameObject).ToArray();
        // Only the first six items are taken, so Item6 is left out.
        store.SwpanPos = store.Shopingsobj.Take(6).ToArray();
        // Both video buttons are named "Video"; only their tab parents tell them apart.
        store.SeeMovieBut = new[] { Btn("Video", tabs.BaoshiObj), Btn("Video", tabs.TiliObj, "get x 10") };
        // Only the gems video gets the Get text with GetGemsText.
        T("Get", store.SeeMovieBut[0].gameObject).gameObject.AddComponent<GetGemsText>();
        store.ButtonColor = store.SeeMovieBut.Select(b => b.gameObject).ToArray();
        (store.Instpos, store.flytopos) = (shop, top);
        store.GemsAndLess = new[] { Make.Sprite("gem"), Make.Sprite("energy") };
        // All six effectflys entries point at this one prefab.
        if (fly == null) fly = Host.Prefab(I("Fly", null).gameObject);
        store.effectflys = N(6, i => fly);

        // A message shown for a few seconds.
        var message = canvas.AddComponent<UIShowPlayVideo>();
        message.ShowText = T("Message", canvas, "", false);
        // ShowObj is the Message text's own object.
        message.ShowObj = message.ShowText.gameObject;

        // The rankings: title, World / Friends tabs, the sign-in notes, the ranking panels (RankingPanel prefab), Return.
        var ranks = O("Rankings", canvas, false);
        // RankingList and Return both hold this same Rankings object, which starts inactive.
        canvas.AddComponent<RankingList>().Rankingobj = ranks;
        var rc = ranks.AddComponent<RankingControl>();
        rc.MusicText = T("Title", ranks);
        rc.Ranktype = new[] { Btn("World", ranks), Btn("Friends", ranks) };
        rc.ButtonColor = rc.Ranktype.Select(b => b.gameObject).ToArray();
        rc.ShowAndHideSprite = new[] { Make.Sprite("tab"), Make.Sprite("tabSelected") };
        (rc.Loginfacebook, rc.Loagin) = (O("LoginFacebookAAAA", ranks, false), O("Login", ranks, false));
        // The order is World label, Friends label, score title, then the texts of the two sign-in
        // notes.
        rc.texts = new[] { Label(rc.Ranktype[0]), Label(rc.Ranktype[1]), T("ScoreRanking", ranks), T("Text", rc.Loginfacebook), T("Text", rc.Loagin) };
        rc.Loadingas = T("Loading", ranks, "Loading...", false).gameObject;
        (rc.RankingPre, rc.SpwanPos) = (O("Panels", ranks), O("List", ranks));
        // It is built without a parent, then kept as a prefab.
        if (panel == null) panel = Host.Prefab(Prefabs.RankingPanel(null));
        rc.RankingPlane = panel;
        // The path matches the one Prefabs.Make registers. If nothing is loaded from it, the
        // as-cast leaves PrefabListobj null.
        rc.PrefabListobj = Resources.Load("Prefabs/RankingPanel/Item_Other") as GameObject;
        rc.OtherItems = O("OtherItems", ranks, false);
        // OtherItems copies Item_Other's layout under A-suffixed names; only its avatar Image is
        // wired, to loadText.
        foreach (string n in new[] { "User_NumberA", "User_NameA", "User_GradeA" }) T(n, rc.OtherItems);
        avatar.User_ImgeA = I("User_ImgeA", rc.OtherItems);
        I("User_CowerA", rc.OtherItems);
        var mine = O("Mine", ranks).AddComponent<ShowRankInfo>();
        (mine.ranking, mine.name, mine.Score, mine.avatar) = (T("Rank", mine.gameObject), T("Name", mine.gameObject), T("Score", mine.gameObject), I("Avatar", mine.gameObject));
        Btn("Return", ranks, "Return").gameObject.AddComponent<Return>().RankingObj = ranks;

        // More games: nine buttons (ShowMoreGame OneGame..NineGame) with the promotion list's icons and titles.
        var more = O("MoreGames", canvas, false).AddComponent<ShowMoreGame>();
        // Each game is a Btn, so it already has a Text child; an Icon is added next to it.
        more.Moregamesobj = N(9, i => Btn("Game" + (i + 1), more.gameObject).gameObject);
        more.Maorgames = more.Moregamesobj.Select(g => I("Icon", g)).ToArray();
        // This is the same child lookup as Label, done from each GameObject.
        more.moreganems = more.Moregamesobj.Select(g => g.transform.Find("Text").GetComponent<Text>()).ToArray();

        // The exit dialog.
        var exit = canvas.AddComponent<PayAndAdMod>();
        // The exit dialog starts inactive, with its question text inside.
        exit.ExitgameObj = O("Exit", canvas, false);
        exit.tex = T("Text", exit.ExitgameObj, "Exit the game?");
    }
}
