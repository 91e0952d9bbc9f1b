// The scenes Loading and Play 2: their objects, components and references, as the scripts use them (blank placeholder art).
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public static class PlayScene
{
    /// <summary>
    /// Each helper forwards to Build. Os and Cs make one object per name, in the order given, so
    /// later lines can pick by index (audio[0] is Audio2, bb[2] is Unlock).
    /// </summary>
    static GameObject O(string name, GameObject parent = null, bool active = true) => Build.Obj(name, parent, active);
    static T C<T>(string name, GameObject parent = null, bool active = true) where T : Component => Build.Add<T>(name, parent, active);
    static Text T(string name, GameObject parent, string text = "") => Build.Text(name, parent, text);
    static GameObject[] Os(GameObject parent, bool active, params string[] names) => names.Select(n => O(n, parent, active)).ToArray();
    static T[] Cs<T>(GameObject parent, params string[] names) where T : Component => names.Select(n => C<T>(n, parent)).ToArray();
    /// <summary>
    /// At sets the local position, relative to the parent, and returns the same object so a
    /// component can be added in the same expression.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z) { go.transform.localPosition = new Vector3(x, y, z); return go; }
    /// <summary>
    /// Of reuses a component of type T already on an object before adding one, so each object
    /// carries one T, in the same order as gos.
    /// </summary>
    static T[] Of<T>(GameObject[] gos) where T : Component => gos.Select(g => g.GetComponent<T>() ?? g.AddComponent<T>()).ToArray();

    /// <summary>
    /// BuildPlay reads Prefabs.Enemy, Prefabs.Piano and the other prefab fields, so this has to run
    /// before Play 2 is built; otherwise those references would be null.
    /// </summary>
    public static void MakePrefabs() => Prefabs.Make();

    // Loading: a short screen (headphones tip once a song has been played), then Play 2.
    public static void BuildLoading()
    {
        // LoadingScene gets both texts as GameObjects, and both are created active.
        var canvas = O("Canvas");
        var s = canvas.AddComponent<LoadingScene>();
        s.Loading = T("Loading", canvas, "Loading...").gameObject;
        s.erji = T("Headphones", canvas, "Wear headphones for the best experience").gameObject;
    }

    /// <summary>
    /// The sections build on one another: spawn, mus, player, stopButton, startDoors, showMusic, hp
    /// and lc are made early and handed to components further down, so the order of the sections
    /// matters.
    /// </summary>
    public static void BuildPlay()
    {
        // The managers: account, ranking, the note pool, counts, scene changes, spawning, music, test keys.
        var gm = O("GameManager");
        gm.AddComponent<JsonDate>();
        gm.AddComponent<GetandPostHttps>();
        gm.AddComponent<SpawnPool>().poolName = "Note";
        gm.AddComponent<MissControl>();
        gm.AddComponent<GamesDestory>();
        var click = gm.AddComponent<Josnjiexis>();
        var spawn = gm.AddComponent<SpwanEnemy>();
        // One AudioSource on GameManager is shared by the spawner and Josnjiexis.
        spawn.audios = click.audios = gm.AddComponent<AudioSource>();
        click.ClickClip = Build.Clip("click");
        (spawn.Enemy, spawn.Enemy2, spawn.EndNote, spawn.EndNote2) = (Prefabs.Enemy, Prefabs.Enemy2, Prefabs.EndNote, Prefabs.EndNote2);
        (spawn.Zhuangaiwu, spawn.Diamond, spawn.Scenerys) = (Prefabs.Obstacle, Prefabs.Diamond, Prefabs.Scenery);
        (spawn.BackClip, spawn.DeathClip, spawn.ShareClip, spawn.CountDownClip) = (Build.Clip("back"), Build.Clip("death"), Build.Clip("share"), Build.Clip("countdown"));
        // PlayingMusicPlay has its own AudioSource on its object, plus five child sources,
        // Audio2..Audio6.
        var mus = C<PlayingMusicPlay>("PlayingMusic", gm);
        mus.gameObject.AddComponent<AudioSource>();
        // This is the same 89-clip array that PlayTheMusics gets as musicclup, not a copy.
        mus.audioClip = Prefabs.Piano;
        var audio = Cs<AudioSource>(mus.gameObject, "Audio2", "Audio3", "Audio4", "Audio5", "Audio6");
        (mus.Audio2, mus.Audio3, mus.Audio4, mus.Audio5, mus.Audio6) = (audio[0], audio[1], audio[2], audio[3], audio[4]);
        var piano = C<PlayTheMusics>("PlayTheMusics", gm);
        piano.musicclup = Prefabs.Piano;
        piano.Audio2 = C<AudioSource>("Audio2", piano.gameObject);
        // Audio2obj is the object that holds Audio2, so the two refer to the same thing.
        piano.Audio2obj = piano.Audio2.gameObject;
        piano.Audio1 = C<AudioSource>("Audio1", piano.gameObject);

        // The road: waypoints along +z that the ball, the camera and the note spawner follow (move.cs, DOPath).
        var path = O("Path");
        // The 49 waypoints P0..P48 are 25 apart along z, so P48 stands at z = 48 * 25 = 1200. Path
        // stays at the origin, so their local positions are also world positions.
        var pos = Enumerable.Range(0, 49).Select(i => At(O("P" + i, path), 0, 0, 25 * i)).ToArray();
        var ball = O("GameObject");
        var cam = At(O("Main Camera"), 0, 5, -3);
        cam.tag = "MainCamera";
        var camera = cam.AddComponent<Camera>();
        cam.AddComponent<EnableCameraDepthInForward>();
        var note = O("SwpanNote");
        spawn.SwpanNote = note;
        // The ball, the camera and the spawn point each get their own move, all given the same
        // waypoint array.
        foreach (var g in new[] { ball, cam, note }) g.AddComponent<move>().ThePos = pos;

        // The ball: PlayerMove switches it between the lanes x -0.4 and 0.39; the notes meet its box.
        var player = O("Player", ball);
        player.tag = "Player";
        Prefabs.Box(player, 0.3f, 0.3f, 0.3f);
        // Unity only reports trigger contacts when at least one side has a Rigidbody, and the note
        // and obstacle prefabs have only trigger boxes.
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        player.AddComponent<ChangeMatTxe>().BoomEffect = Prefabs.BallBoom;
        var pm = player.AddComponent<PlayerMove>();
        pm.Rotates = O("Rotates", player);
        pm.Rotates.AddComponent<MeshRenderer>();
        pm.PlayerAni = C<Animator>("Share", player);
        (pm.Hudunobj, pm.Playereffects, pm.ReslayerObj) = (O("Hudun", player, false), O("Trail", player, false), O("Reslayer", player, false));
        pm.Shadow = O("Shadow", player);
        // This box is 2 wide, so it spans both lanes (x -0.4 and 0.39). It sits 1 behind the ball,
        // so a note the ball passed reaches it. The PlayMusic box sits 0.2 ahead.
        var miss = At(O("MissCollider", ball), 0, 0, -1);
        miss.tag = "MissCollider";
        Prefabs.Box(miss, 2, 1, 0.1f);
        var music = At(O("PlayMusic", ball), 0, 0, 0.2f);
        music.tag = "PlayMusic";
        Prefabs.Box(music, 2, 1, 0.1f);
        music.AddComponent<PlayMusic>();
        // These markers are the two lanes, matching the x offsets that SpwanEnemy spawns at: Pos3
        // on the right, Pos4 on the left.
        At(O("Pos3", ball), 0.39f, 0, 0);
        At(O("Pos4", ball), -0.4f, 0, 0);
        var look = C<MoveTo>("CameraLook", cam);
        (look.target, look.tagobj, look.Movesb) = (player.transform, O("LookTag", cam), ball);
        // The SpeedEffects particles sit under the camera and are handed to TheScoreHp further
        // down.
        var speedEffects = C<ParticleSystem>("SpeedEffects", cam);

        // The scenery that moves by itself.
        var road = O("Road");
        // All three pieces sit at y -0.5, under the ball's track, at z 60, 200 and 800.
        At(O("Roadrun", road), 0, -0.5f, 60).AddComponent<Roadrun>();
        At(O("Lu", road), 0, -0.5f, 200).AddComponent<LuMove>();
        var lu2 = At(O("Lu2", road), 0, -0.5f, 800).AddComponent<LuMove2>();
        lu2.B = O("B", lu2.gameObject);
        var rs = road.AddComponent<RoadSpawn>();
        (rs.lu, rs.Pos) = (Prefabs.Road, O("RoadPos", road));
        road.AddComponent<RightAndLeft>();
        var tm = O("Themove", road);
        tm.AddComponent<DG.Tweening.DOTweenPath>();
        tm.AddComponent<Themove>();

        // The UI.
        var ui = O("Canvas");
        var bg = C<BGControl>("BG", ui);
        // Shan starts inactive.
        bg.Shan = C<Image>("Shan", bg.gameObject, false).gameObject;
        var top = O("TopBar", ui);
        var tz = top.AddComponent<TheTilizuanshi>();
        // The texts are indexed [0] Tili, [1] Zuanshi and [2] Timer.
        tz.Showzuanshitili = new[] { T("Tili", top), T("Zuanshi", top), T("Timer", top) };
        tz.Addzuanshitili = Cs<Button>(top, "AddTili", "AddZuanshi");
        tz.Shopobj = O("Shop", top, false);
        tz.Lessages = T("Limitless", top, "Limitless").gameObject;
        // Log lives under the inactive Debug object, so it stays hidden and screen leaves it out
        // until Debug is activated.
        tz.text3 = T("Log", O("Debug", top, false));
        var fps = top.AddComponent<ShowFPS>();
        fps.FPStex = T("FPS", top);
        var lt = top.AddComponent<loadText>();
        // A single Image serves as both image and FaceBookImages; its sprite is a blank 8x8
        // placeholder.
        lt.image = lt.FaceBookImages = C<Image>("Avatar", top);
        lt.image.sprite = Build.Sprite("avatar");
        var showMusic = T("MusicName", top);
        // The same MusicName text is also given to TheScoreHp as ShowMusicTex.
        mus.ShowMusicTex = showMusic;

        // HP, score, stars and progress.
        var hpSlider = C<Slider>("HP", ui);
        // TheScoreHp sits on the HP slider and later receives the popups, panels, player and
        // camera that the sections below create.
        var hp = hpSlider.gameObject.AddComponent<TheScoreHp>();
        hp.HPtext = T("HPText", hpSlider.gameObject, "HP").gameObject;
        var score = T("Score", ui);
        var sn = score.gameObject.AddComponent<ScoreNum>();
        sn.Eatnoteslid = C<Slider>("EatNotes", ui);
        // The three star backgrounds start shown and the three stars start hidden. The stars get
        // "*" texts in the rate-us section.
        sn.HideStar = Os(ui, true, "StarBg1", "StarBg2", "StarBg3");
        sn.ShowStar = Os(ui, false, "Star1", "Star2", "Star3");
        sn.Full = O("Full", ui, false);
        var run = C<Slider>("Progress", ui).gameObject.AddComponent<TheScoreRun>();
        run.Baifenbitex = T("Percent", run.gameObject);
        run.Full = O("ProgressFull", ui, false);
        var sl = O("SpeedLine", ui).AddComponent<SpeedLine>();
        sl.speedline = Os(sl.gameObject, false, "SpeedLine1", "SpeedLine2");
        sl.anim = Of<Animator>(sl.speedline);
        var lc = gm.AddComponent<LoadingControl>();
        // Loadingobj is LoadingMask, the parent of the Loading text, not the text itself. The same
        // object becomes hp.Loads.
        lc.Loadingobj = T("Loading", O("LoadingMask", ui), "Loading...").transform.parent.gameObject;

        // Start: the sliding START doors, the pause button and the pause menu.
        var startDoors = O("TopToStart", ui);
        // The start doors are shared by PlayerMove, StopGame and PlaySelectBall.
        pm.TopToStart = startDoors;
        pm.TopStartObjs = Os(startDoors, true, "StartL", "StartR");
        pm.ToptostarAnim = Of<Animator>(pm.TopStartObjs);
        T("Text", startDoors, "Tap to start");
        pm.BeginObj = O("Begin", ui);
        var pause = O("Pause", ui);
        var stopButton = C<Button>("StopButton", pause).gameObject;
        T("Text", stopButton, "Pause");
        // The pause button is also handed to PlaySelectBall and UIPlayerResurrect as their
        // StopObj.
        pm.Stopobj = stopButton;
        var sg = pause.AddComponent<StopGame>();
        sg.TopToStart = startDoors;
        var menu = O("StopBG", pause, false);
        // StopObj[0] is the StopBG menu and [1..3] are Resume, Restart and Home, all inactive.
        // Skip(1) drops the menu, so StopButtons and texs hold three entries each, while anim
        // holds four.
        sg.StopObj = new[] { menu }.Concat(Os(pause, false, "Resume", "Restart", "Home")).ToArray();
        sg.anim = Of<Animator>(sg.StopObj);
        sg.StopButtons = Of<Button>(sg.StopObj.Skip(1).ToArray());
        sg.texs = sg.StopObj.Skip(1).Select(g => T("Text", g)).ToArray();
        sg.Erroetatel = O("NoStamina", pause, false);
        sg.erroeTex = T("Text", sg.Erroetatel);

        // Perfect / Good / Miss / Combo popups: their parents over the right and left lanes.
        hp.PrefectsPar = O("RightTips", ui);
        // Perfect and Good popups have a parent over each lane: RightTips and LeftTips.
        hp.LeftPrefectPre = O("LeftTips", ui);
        hp.ComboPar = O("ComboPar", ui);
        hp.ComboTxt = T("ComboTxt", hp.ComboPar);
        (hp.Comboobj, hp.Prefects, hp.Goodsobj, hp.MissObj, hp.Sub80Hpobj, hp.AddDiamondobj) =
            (Prefabs.Combo, Prefabs.Perfect, Prefabs.Good, Prefabs.Miss, Prefabs.SubHp, Prefabs.AddDiamond);
        (hp.Players, hp.ShowMusicTex, hp.SpeedEffects, hp.Loads, hp.MainCamera) = (player, showMusic, speedEffects, lc.Loadingobj, camera);

        // Ball choice (PlaySelectBall, SelectBall, TheobjTag on Ball1..Ball13).
        var choice = O("BallChoice", ui);
        var psb = choice.AddComponent<PlaySelectBall>();
        // ChooseBall starts hidden, and GotoSelectbut is a one-element array holding its Button.
        psb.XuanqiuUI = C<Button>("ChooseBall", choice, false).gameObject;
        psb.GotoSelectbut = new[] { psb.XuanqiuUI.GetComponent<Button>() };
        psb.tex = T("Text", psb.XuanqiuUI, "Balls");
        psb.SelectBallsObj = O("SelectBalls", choice, false);
        T("Title", psb.SelectBallsObj, "Choose a ball");
        var sb = psb.SelectBallsObj.AddComponent<SelectBall>();
        sb.Kuang = C<Image>("Kuang", psb.SelectBallsObj).gameObject;
        // There are 13 buttons tagged Ball1..Ball13, placed 150 apart along x, so Ball13 stands at
        // x = 12 * 150 = 1800.
        sb.Balls = Enumerable.Range(1, 13).Select(i =>
        {
            var b = C<Button>("Ball" + i, psb.SelectBallsObj).gameObject;
            b.tag = "Ball" + i;
            b.transform.localPosition = new Vector3(150 * (i - 1), 0, 0);
            b.AddComponent<TheobjTag>();
            return b;
        }).ToArray();
        var bb = Cs<Button>(psb.SelectBallsObj, "Back", "Play", "Unlock");
        (psb.Back, psb.Play, psb.jiesuo, psb.StopObj, psb.ToptoStart) = (bb[0], bb[1], bb[2], stopButton, startDoors);

        // Tips on the second play: three pages.
        var tc = O("TipsControl", ui).AddComponent<TipsControl>();
        tc.Tips = O("Tips", tc.gameObject, false);
        T("Text", tc.Tips, "How to play: tap to switch lanes and meet the notes");
        tc.tipsBG = C<Image>("BG", tc.Tips);
        tc.Buttonimage = C<Image>("Next", tc.Tips);
        // The tips use three background pages and two button faces (next, ok), all blank 8x8
        // sprites.
        tc.bgspr = new[] { "tips1", "tips2", "tips3" }.Select(Build.Sprite).ToArray();
        tc.butspr = new[] { "next", "ok" }.Select(Build.Sprite).ToArray();

        // Rate us (after the 3rd / 5th game over): a slider of five stars; GotoHttp opens the store page at 4 stars or more.
        hp.resUS = O("RateUs", ui, false);
        var rate = hp.resUS.AddComponent<RateForUsControl>();
        rate.ShowStar = Os(hp.resUS, true, "Star1", "Star2", "Star3", "Star4", "Star5");
        // Each of the five rate-us stars and the three score stars gets a "*" child text, so
        // screen lists them.
        foreach (var star in rate.ShowStar.Concat(sn.ShowStar)) T("Text", star, "*");
        // The same Image array serves as the rate stars' sprites and as hp.ResUSimage.
        rate.ShowStarspr = hp.ResUSimage = Of<Image>(rate.ShowStar);
        rate.OKButton = C<Button>("OK", hp.resUS).gameObject;
        rate.slider = C<Slider>("Slider", hp.resUS);
        T("Text", hp.resUS, "Rate us");

        // Revive: the countdown, gems (15, 20, 25), a video, or buying gems.
        var res = O("Resurrect", ui, false);
        hp.PlayerResurrectionObj = res;
        res.AddComponent<Animator>();
        var ur = res.AddComponent<UIPlayerResurrect>();
        ur.StopObj = stopButton;
        ur.Fullobj = C<Animator>("Full", res).gameObject;
        ur.NoFullobj = C<Animator>("NoFull", res, false).gameObject;
        // ResTexttatel[0] is Full's title and [1] is NoFull's. FullzuanshiObj and NoFullzuanshiObj
        // each pair one of these with that panel's gem or pay object.
        ur.ResTexttatel = new[] { T("Title", ur.Fullobj), T("NotEnough", ur.NoFullobj) };
        ur.Counttex = T("Count", ur.Fullobj);
        // Full: revive by a free video (times left today) or by gems; NoFull: not enough gems, buy some (or a video for 15).
        ur.FreeObj = O("Free", ur.Fullobj);
        T("Label", ur.FreeObj, "Revive: watch a video");
        ur.SeevideoBut = ur.FreeObj.AddComponent<Button>();
        ur.OnceText = T("Times", ur.FreeObj);
        ur.zuanshiObj = O("Gems", ur.Fullobj);
        T("Label", ur.zuanshiObj, "Revive with gems");
        ur.Resnum = T("Price", ur.zuanshiObj);
        ur.SeeMoiveObj = O("SeeMovie", ur.NoFullobj);
        ur.MovieNum = T("Times", ur.SeeMoiveObj);
        ur.PayObj = O("Pay", ur.NoFullobj);
        ur.PayBut = ur.PayObj.AddComponent<Button>();
        ur.Tatels = new[] { T("Text", ur.SeeMoiveObj), T("Text", ur.PayObj) };
        ur.FullzuanshiObj = new[] { ur.ResTexttatel[0].gameObject, ur.zuanshiObj };
        ur.NoFullzuanshiObj = new[] { ur.ResTexttatel[1].gameObject, ur.PayObj };
        ur.Backimage = C<Image>("Back", res);
        (ur.XBut, ur.ReturnBut) = (Build.Sprite("x"), Build.Sprite("return"));
        ur.ErroeObj = O("Erroe", res, false);
        ur.ErrorTex = T("Text", ur.ErroeObj);
        // hp's Get text lives under SeeMovie, inside the NoFull panel, which starts hidden.
        hp.GetTex = T("Get", ur.SeeMoiveObj);
        hp.GetTexs = hp.GetTex.gameObject;

        // Game over: the result and the song's ranking.
        var over = O("GameOver", ui, false);
        hp.GameOver = over;
        var go = over.AddComponent<UIGameOver>();
        (go.ScoreTex, go.PrefectTex, go.GoodTex, go.MissTex) = (T("Score", over), T("Perfect", over), T("Good", over), T("Miss", over));
        (go.Loadingas, go.Loadingacs) = (O("Loadingas", over, false), O("Loadingacs", over, false));
        go.Erroeobj = O("Erroe", over, false);
        go.ErroeTex = T("Text", go.Erroeobj);
        go.OtherItems = O("OtherItems", over, false);
        var me = O("MyRank", over);
        O("Item_Otheras", over);
        // The same six parts are built twice: with suffix A under the inactive OtherItems, and
        // with suffix B under MyRank (for example User_ImgeA, User_NameB).
        foreach (var (p, s) in new[] { (go.OtherItems, "A"), (me, "B") })
        {
            foreach (var n in new[] { "User_Number", "User_Name", "User_Grade" }) T(n + s, p);
            C<Image>("User_Imge" + s, p);
            C<Image>("User_Cower" + s, p);
        }
        // Find looks only at direct children, and it works here because the loop above put
        // User_ImgeA right under OtherItems.
        lt.User_ImgeA = go.OtherItems.transform.Find("User_ImgeA").GetComponent<Image>();
        // The ranking panel sits under GameOver, so it stays hidden until GameOver is shown.
        Prefabs.RankingPanel(over);
        // Each Restart and Home button gets a child text reading its own name.
        foreach (var b in Cs<Button>(over, "Restart", "Home")) T("Text", b.gameObject, b.name);
    }
}
