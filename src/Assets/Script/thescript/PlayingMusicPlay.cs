/*
 * Loads a song's main and secondary note lists and turns them into timed note sounds and enemy
 * spawns. It also works out the level's chapter, image slot and speed tier. Start parses both
 * lists through GetMuaics and stores level data through GetNowMusic. Update then starts the
 * SwpanEnemy coroutine once, when the scene's start flag turns on. Each list entry is a
 * comma-separated note name, a time in milliseconds and a boolean flag, and the coroutines wait
 * out each entry's delay before acting. GetTotelNote and SwpanEnemy share the D_ timing fields,
 * and Getstr passes its result to the playback coroutines through the noteNumber field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PlayingMusicPlay : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; StopGame and other callers reach the latest instance through it.
    /// </summary>
    public static PlayingMusicPlay _instance;
    public AudioClip[] audioClip;
    private AudioSource audiosource;
    public AudioSource Audio2; 
    public AudioSource Audio3; 
    public AudioSource Audio4; 
    public AudioSource Audio5; 
    public AudioSource Audio6;
    /// <summary>
    /// Written by Getstr just before it starts a playback coroutine, which reads it straight away,
    /// before its first yield.
    /// </summary>
    private int noteNumber;
    public Text ShowMusicTex;
    private bool[] strbool;
    /// <summary>
    /// Accumulated by GetTotelNote and copied to ScoreNum; Start sets it to 0.
    /// </summary>
    private int totelnote=0;
    private string[] strList;//解析json出来的数组 --主弹
    private string[] strList1;//解析json出来的数组 --副弹
    private float GCtimes = 0;//统计全局的时间，统计当前播放时间到总时间进度
    private float playCooldown;//客户端踩到点的时间,点击时间
    private float Thelatetimes = 0;//没有加延迟的当前json解析的延迟
    private float _dt = 0;//当前json时间与上一个json时间的差
    private float lasttimes = 0;//上次json的时间
    private bool issametime = false;//用于判断初始时，会有一条消失的判定线的bool
    private float x_Thelatetimes = 0;//副弹json数值时间
    private float x_dt = 0;
    private float x_lasttimes = 0;
    private bool x_issametime = false;
    private float D_Thelatetimes;//主弹json数值时间
    private bool D_issametime=false;
    private float D_dt=0;
    private float D_lasttimes=0;
    private float AddTimes, AddTimes1;//统计总时间
    private int noteCount=0;//统计生成子弹/子弹+障碍物==2时就生成一个类型的子弹
    private float Alltimes=0;//累加全局时间，作为判断主弹和副弹累加和大于600ms时就不判断当前音符生成的是主弹还是副弹
    private List<string>mList=new List<string>();
    private bool PlayMusic = true;
    private bool IsPlayMusic1 = true;

    /// <summary>
    /// Chosen from the song id in GetNowMusic; StopGame reads it when play resumes after a pause.
    /// </summary>
    [HideInInspector]
    public SpeedType speedType = SpeedType.speed10;
    /// <summary>
    /// Awake runs before any Start in the scene, so other objects can read _instance in their own
    /// Start; the AudioSource found here is the one Playstext uses.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        audiosource = GetComponent<AudioSource>();
    }
    private void Start()
    {
        GetMuaics();//1.得到当前本关卡所有的音乐解析，主弹/副弹
        totelnote = 0;
        IsPlayMusic1 = true;

        // Runs after parsing and only touches PlayerPrefs and speedType, so the order of these two
        // calls does not affect the note lists.
        GetNowMusic();
    }
    /// <summary>
    /// Reads the chosen song name from PlayerPrefs and fetches two note texts: one under the 0_
    /// prefix for the main list and one under 1_ for the secondary list.
    /// </summary>
    private void GetMuaics()
    {
        mList.Clear();
        // A missing or empty key falls back to the default song name below.
        string MusicStr = PlayerPrefs.GetString("Key_MusicPlayStr");
        if (string.IsNullOrEmpty(MusicStr))
        {
            MusicStr = "0_Serenade_in_D_minor";
        }

        // The stored name may carry either prefix; stripping both leaves the bare name so each
        // prefix can be put back. Example: "1_Serenade_in_D_minor" becomes "Serenade_in_D_minor".
        // Replace removes every occurrence, including any inside the name.
        MusicStr=MusicStr.Replace ("0_",string.Empty);//去掉0_
        MusicStr = MusicStr.Replace("1_", string.Empty);//去掉1_

        string anyName = "0_Carmina_Burana";
        string moshiName = "song/";
        StringBuilder builder = new StringBuilder();
        builder.Append(moshiName);
        builder.Append(anyName);
        // The path is song/ plus the prefix plus the bare name, for example
        // song/0_Serenade_in_D_minor for the main notes.
        string mainNotes = Base64Any.AnyJson(moshiName + "0_" + MusicStr);
        string secondNotes = Base64Any.AnyJson(moshiName + "1_" + MusicStr);

        // Flattens the nested-array text into entries split on '@'. Example:
        // [["C4",500,false],["D4",250,true]] becomes "C4",500,false@"D4",250,true, giving two
        // entries of note, milliseconds and flag.
        mainNotes = mainNotes.Replace("[[", string.Empty);
        mainNotes = mainNotes.Replace("]]", string.Empty);
        mainNotes = mainNotes.Replace("],[", "@");
        mainNotes = mainNotes.Replace("[", string.Empty);
        mainNotes = mainNotes.Replace("]", string.Empty);
        strList = mainNotes.Split('@');
        secondNotes = secondNotes.Replace("[[", string.Empty);
        secondNotes = secondNotes.Replace("]]", string.Empty);
        secondNotes = secondNotes.Replace("],[", "@");
        strList = mainNotes.Split('@');

        strList1 = secondNotes.Split('@');
        // Re-arms the one-shot spawn start that Update checks in scenes other than the two Play
        // scenes.
        PlayMusic = true;

        // mList ends up holding the main entries followed by the secondary ones, in list order.
        for (int i = 0; i < strList.Length; i++)
        {
            mList.Add(strList[i]);
        }
        for (int i = 0; i < strList1.Length; i++)
        {
            mList.Add(strList1[i]);
        }
    }
    private void Update()
    {
        //累计客户端踩到点的时间差
        playCooldown += Time.deltaTime;
        // Clamping at exactly 1 lets XHJSPlayMusics test for equality, so it passes only once a
        // full second has built up since its last success.
        if (playCooldown >= 1)
        {
            playCooldown = 1;
        }
        // The two Play scenes start spawning from move's IsSpwan flag, and every other scene from
        // PlayerMove's IsBegin flag. Each path has its own one-shot bool, so SwpanEnemy starts at
        // most once per path unless GetMuaics runs again.
        if (SceneManager.GetActiveScene().name == "Play 1" || SceneManager.GetActiveScene().name == "Play 2")
        {
            if (move._instance.IsSpwan && IsPlayMusic1)
            {
                IsPlayMusic1 = false;
                StartCoroutine(SwpanEnemy());
            }
        }
        else
        {
            if (PlayerMove._instance.IsBegin && PlayMusic)
            {
                PlayMusic = false;
                StartCoroutine(SwpanEnemy());
            }
        }
    }
    /// <summary>
    /// Plays the first clip at volume 0.3 on this object's own AudioSource.
    /// </summary>
    void Playstext()
    { 
        audiosource.PlayOneShot(audioClip[0], 0.3f);
    }
    /// <summary>
    /// 当键点击时,然后决定开始单弹,旋弹播放音符
    /// </summary>
    public void XHJSPlayMusics()
    { 
        // Ignored unless playCooldown sits at its clamp of 1. On success it restarts the cooldown,
        // then has PlayTheMusics run JosnJiexi before PlayLeftMusic.
        if (playCooldown == 1)
        {
            playCooldown = 0;
            PlayTheMusics._instance.JosnJiexi();
            PlayTheMusics._instance.PlayLeftMusic();
        }
    }
    /// <summary>
    /// Plays the main list in time. For each entry it waits the delay set by the previous entry and
    /// plays this entry's note on side 0. It then stores this entry's time and flag for the next
    /// pass and yields one extra frame.
    /// </summary>
    private IEnumerator CreatMusicNote()
    {
        for (int i = 0; i < strList.Length; i++)     
        {
            string[] step = strList[i].Split(',');
            string note = step[0];
            note = note.ToLower();
            note = note.Replace("\"", string.Empty);
            note = note.Replace("[", string.Empty);
            // Only octave-3 names written with a ## prefix are rewritten to the m-suffixed names
            // Getstr knows, for example ##c3 to c3m. Other ## names match nothing and stay silent.
            note = note.Replace("##a3", "a3m");    
            note = note.Replace("##b3", "b3m");    
            note = note.Replace("##c3", "c3m");    
            note = note.Replace("##d3", "d3m");    
            note = note.Replace("##e3", "e3m");    
            note = note.Replace("##g3", "g3m");    
            note = note.Replace("##f3", "f3m");    
            // Before the first parse Thelatetimes is 0 and the flag is false, so the first note
            // plays with no wait. A false flag means waiting the previous entry's whole time in
            // milliseconds: 500 gives 0.5 s.
            if (!issametime)//第一次()
            {
                yield return new WaitForSeconds(Thelatetimes * 0.001f);
                Getstr(note,0);
            }else
            {   //不是第一次时
                // lasttimes is set equal to Thelatetimes after every parse, so this difference is
                // 0. A flagged previous entry therefore makes this note sound at once with it.
                _dt = Thelatetimes - lasttimes;//差
                yield return new WaitForSeconds(_dt * 0.001f);
                Getstr(note, 0);
            }
            // Fields 1 and 2 must parse as a float and a bool; malformed text throws and ends the
            // coroutine.
            Thelatetimes = float.Parse(strList[i].Split(',')[1]); 
            issametime = bool.Parse(strList[i].Split(',')[2]);
            lasttimes = Thelatetimes;
            yield return null;
        }
    }
    /// <summary>
    /// Same timing walk as CreatMusicNote, over the secondary list with the x_ fields and side 1,
    /// but without the ## rewrite or the extra frame yield.
    /// </summary>
    private IEnumerator Plays2()
    { 
        for (int j = 0; j < strList1.Length; j++)     
        {
            string[] step = strList1[j].Split(',');
            string note = step[0];
            note = note.ToLower();
            note = note.Replace("\"", string.Empty);
            note = note.Replace("[", string.Empty);
            Debug.Log("主弹：" + note);
            if (!x_issametime)//第一次()
            {
                yield return new WaitForSeconds(x_Thelatetimes * 0.001f);
                Getstr(note, 1);
            }
            else
            {   //不是第一次时
                x_dt = x_Thelatetimes - x_lasttimes;//差
                yield return new WaitForSeconds(x_dt * 0.001f);
                Getstr(note, 1);
            }
            x_Thelatetimes = float.Parse(strList1[j].Split(',')[1]);
            x_issametime = bool.Parse(strList1[j].Split(',')[2]);
            x_lasttimes = x_Thelatetimes;
        }
    }
    /// <summary>
    /// 得到音符的总数量，用于统计
    /// </summary>
    public void GetTotelNote()
    {
        // Counts secondary entries whose preceding gap is at least 299 ms, the threshold
        // SwpanEnemy uses for its long-gap spawns. The count goes to ScoreNum, which builds its
        // score ceiling from it.
        for (int j = 0; j < strList1.Length; j++)
        {
            string[] step = strList1[j].Split(',');
            string note = step[0];
            note = note.ToLower();
            note = note.Replace("\"", string.Empty);
            note = note.Replace("[", string.Empty);
            // A flagged previous entry always gives a gap of 0, so only an unflagged previous
            // entry of 299 ms or more counts. Example: ["a",350,false], ["b",120,false],
            // ["c",400,true] counts b only. On a fresh object a is never counted, because
            // D_Thelatetimes starts at 0.
            if (!D_issametime)//第一次()
            {
                if (D_Thelatetimes >= 299)
                {
                    totelnote++;
                }
            }else//如果不是第一
            {
                D_dt = D_Thelatetimes - D_lasttimes;
                if (D_dt >= 299)
                {
                    totelnote++;
                }
            }
            // These fields are shared with SwpanEnemy. After this loop they hold the last entry's
            // values, and SwpanEnemy starts from those if it runs afterwards.
            D_Thelatetimes = float.Parse(strList1[j].Split(',')[1]);
            D_issametime = bool.Parse(strList1[j].Split(',')[2]);
            D_lasttimes = D_Thelatetimes;
        }
        ScoreNum._instance.Totelnote = totelnote;//音符赋值！！！，即时时刻。
        Debug.Log("总音符数量：" + totelnote);
    }
    //读取生成音符
    public IEnumerator SwpanEnemy()
    {
        // Turns the secondary list into spawn calls on SpwanEnemy. Each pass judges the gap from
        // the previous entry's values, spawns, and waits that same gap. Only then does it read its
        // own entry's time and flag for the next pass.
        for (int j = 0; j < strList1.Length; j++)
        {
            if (j <= strList1.Length)
            {
                // D_dt is always 0 when computed, so this is the short-gap case: the previous
                // entry is flagged, or its time is under 299 ms.
                if ((D_issametime && D_dt < 299) || D_Thelatetimes < 299)
                {
                    // Short gaps add up: times 250, 200 and 180 give sums of 250, 450 and 630, so
                    // the third pass spawns and resets the sum. No such spawn happens within the
                    // last five entries or right after a flagged entry.
                    Alltimes += D_Thelatetimes;

                    if (Alltimes >= 600&&j<strList1.Length-5 && !D_issametime)
                    {
                        Alltimes = 0;
                        noteCount++;
                        // noteCount's parity alternates the two enemy kinds, and the end note
                        // follows the same alternation.
                        if (noteCount % 2 == 0)
                        {
                            SpwanEnemy._instance.SPEnemy1();
                        }
                        else
                        {
                            SpwanEnemy._instance.SPEnemy2();
                        }
                    }
                    // In this branch the final entry always gets an end note, even when no enemy
                    // spawned on this pass.
                    if (j == strList1.Length - 1)
                    {
                        noteCount++;
                        if (noteCount % 2 == 0)
                        {
                            SpwanEnemy._instance.SpwanEndNote0();
                        }
                        else
                        {
                            SpwanEnemy._instance.SpwanEndNote1();
                        }
                    }
                }
                else
                {
                    // Long gap: each such entry spawns one enemy, alternating by parity, with the
                    // end-note variant on the final entry.
                    noteCount++;
                    AddTimes = 0;
                    if (noteCount % 2 == 0)
                    {
                        if (j == strList1.Length - 1)//生成最后一个
                        {
                            SpwanEnemy._instance.SpwanEndNote0();
                        }
                        else{
                            SpwanEnemy._instance.SPEnemy1();
                        }
                        // Obstacle and diamond requests are flags on SpwanEnemy. An obstacle wins
                        // over a diamond on the same pass, and each request is consumed by
                        // clearing its flag and timer, so it spawns once.
                        if (SpwanEnemy._instance.IsSwpanZhuangaiwu)
                        {
                            SpwanEnemy._instance.SPzhuangaiwu2();
                            SpwanEnemy._instance.SwpanZaitime1 = 0;
                            SpwanEnemy._instance.IsSwpanZhuangaiwu = false;
                        }
                        else if (SpwanEnemy._instance.IsSwpanzuanshi)
                        {
                            SpwanEnemy._instance.SPDiamond1();
                            SpwanEnemy._instance.SwpanZaitime2 = 0;
                            SpwanEnemy._instance.IsSwpanzuanshi = false;
                        }
                        // A scenery request is handled on its own, whether or not an obstacle or
                        // diamond also spawned.
                        if (SpwanEnemy._instance.IsScenerySp)
                        {
                            SpwanEnemy._instance.SpSceneryControl();
                            SpwanEnemy._instance.Scenerytime0 = 0;
                            SpwanEnemy._instance.IsScenerySp = false;
                        }
                    }
                    else
                    {        
                        if (j == strList1.Length - 1)//生成最后一个
                        {
                            SpwanEnemy._instance.SpwanEndNote1();
                        }else
                        {
                            SpwanEnemy._instance.SPEnemy2();
                        }
                        // Same consumption as above, using the other obstacle and diamond variants
                        // for odd parity.
                        if (SpwanEnemy._instance.IsSwpanZhuangaiwu)
                        {
                            SpwanEnemy._instance.SPzhuangaiwu();
                            SpwanEnemy._instance.SwpanZaitime1 = 0;
                            SpwanEnemy._instance.IsSwpanZhuangaiwu = false;
                        }
                        else if (SpwanEnemy._instance.IsSwpanzuanshi)
                        {
                            SpwanEnemy._instance.SPDiamond2();
                            SpwanEnemy._instance.SwpanZaitime2 = 0;
                            SpwanEnemy._instance.IsSwpanzuanshi = false;
                        }
                        if (SpwanEnemy._instance.IsScenerySp)
                        {
                            SpwanEnemy._instance.SpSceneryControl();
                            SpwanEnemy._instance.Scenerytime0 = 0;
                            SpwanEnemy._instance.IsScenerySp = false;
                        }
                    }
                }
            }
            if (j == strList1.Length - 1)
            {
                Debug.Log("生成最后一个音符, 吃完游戏结束,结算");
            }
            // A flagged previous entry gives a zero wait, so such entries spawn back to back.
            // Otherwise the wait is the previous entry's time in milliseconds.
            if (D_issametime)//不是第一次时
            {
                D_dt = D_Thelatetimes - D_lasttimes;
                yield return new WaitForSeconds(D_dt * 0.001f);
            }else
            {   //第一次
                yield return new WaitForSeconds(D_Thelatetimes * 0.001f);
            }
            D_Thelatetimes = float.Parse(strList1[j].Split(',')[1]);
            D_issametime = bool.Parse(strList1[j].Split(',')[2]);
            D_lasttimes = D_Thelatetimes;
        }
    }
    void GotoEnd()
    {
        TheScoreHp._instance.GameOvers();
    }
    /// <summary>
    /// Maps a note name to a semitone number over octaves -1 to 9, twelve names each, with sharps
    /// spelled with an m suffix: number = (octave + 1) * 12 + position. Example: c4 gives 5*12+0 =
    /// 60 and a3m gives 4*12+10 = 58. A match starts PlaysRight for side 0 and PlaysLefts for side
    /// 1; an unknown name starts nothing.
    /// </summary>
    void Getstr(string note,int side)
    {
        for (int i = -1; i <= 9; i++)
        {
            string[] scale =
            {
                "c" + i,  "c" + i + "m",
                "d" + i,  "d" + i + "m",
                "e" + i,
                "f" + i,  "f" + i + "m",
                "g" + i,  "g" + i + "m",
                "a" + i,  "a" + i + "m",
                "b" + i
            };
            for (int j = 0; j < 12; j++)
            {
                Debug.Log("Nums:" + scale[j]);
                if (note== scale[j])
                {
                    noteNumber = (i + 1) * 12 + j;
                    if (side==0)
                    {
                        StartCoroutine(PlaysRight());
                    }else
                    {
                        StartCoroutine(PlaysLefts());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Plays clip noteNumber - 20 on Audio2 at volume 0.8, so c4 (60) uses audioClip[40]. Because
    /// the index is found by scanning, a number outside the array plays nothing instead of
    /// throwing.
    /// </summary>
    IEnumerator PlaysRight()
    { 
        for (int i = 0; i < audioClip.Length; i++)
        {
            if (i == (noteNumber-20))
            {
                Audio2.Play();    
                Audio2.PlayOneShot(audioClip[i], 0.8f);
                yield return new WaitForSeconds(Thelatetimes);
            }
        }
    }
    /// <summary>
    /// Same lookup as PlaysRight at volume 0.4, also on Audio2.
    /// </summary>
    IEnumerator PlaysLefts()
    { 
        for (int i = 0; i < audioClip.Length; i++)
        {
            if (i == (noteNumber-20))
            { 
                Audio2.Play();    
    Audio2.PlayOneShot(audioClip[i], 0.4f);
                yield return new WaitForSeconds(x_Thelatetimes);
            }
        }
    }

    /// <summary>
    /// Splits the song id from PlayerPrefs into a chapter and a slot within it, five songs per
    /// chapter, then picks the speed tier.
    /// </summary>
    void GetNowMusic()
    {
        int id = PlayerPrefs.GetInt("Key_TheMusicID");//当前是第几首歌曲
        string levelName = "玩家在" + id.ToString() + "关";
        Umeng.GA.StartLevel("gk");

        // Ids up to 4, negatives included, go to chapter 0 unchanged, and 4 never reaches the next
        // test. Example: id 12 stores slot 2 in chapter 2. An id above 29 writes neither key,
        // leaving the earlier values.
        if (id <= 4)
        {
            PlayerPrefs.SetInt("Key_TheMusicImagesxxx", id);
            PlayerPrefs.SetInt("Key_Inwhichchapterxxx", 0);//当前章节
        }
        else if (id >= 4 && id <= 9)
        {
            id -= 5;
            PlayerPrefs.SetInt("Key_TheMusicImagesxxx", id);
            PlayerPrefs.SetInt("Key_Inwhichchapterxxx", 1);//当前章节
        }
        else if (id >= 10 && id <= 14)
        {
            id -= 10;
            PlayerPrefs.SetInt("Key_TheMusicImagesxxx", id);
            PlayerPrefs.SetInt("Key_Inwhichchapterxxx", 2);//当前章节
        }
        else if (id >= 15 && id <= 19)
        {
            id -= 15;
            PlayerPrefs.SetInt("Key_TheMusicImagesxxx", id);
            PlayerPrefs.SetInt("Key_Inwhichchapterxxx", 3);//当前章节
        }else if (id >= 20 && id <= 24)
        {
            id -= 20;
            PlayerPrefs.SetInt("Key_TheMusicImagesxxx", id);
            PlayerPrefs.SetInt("Key_Inwhichchapterxxx", 4);//当前章节
        }
        else if (id >= 25 && id <= 29)
        {
            id -= 25;
            PlayerPrefs.SetInt("Key_TheMusicImagesxxx", id);
            PlayerPrefs.SetInt("Key_Inwhichchapterxxx", 5);//当前章节
        }
        // Re-read because id was shifted above; the speed lists use the raw song id.
        id = PlayerPrefs.GetInt("Key_TheMusicID");
        if (id == 4 || id == 10 || id == 12 || id == 18 || id == 23 || id == 25)
        {
            speedType = SpeedType.speed15;//最高速度
        }
        else if (id == 2 || id == 5 || id == 7 || id == 11 || id == 14 || id == 17 || id == 21 || id == 24 ||
            id == 26 || id == 27 || id == 28)
        {
            speedType = SpeedType.speed12;
        }
        else
        {
            // Every id not listed above, out-of-range ones included, gets speed10.
            speedType = SpeedType.speed10;
        }
    }
}
