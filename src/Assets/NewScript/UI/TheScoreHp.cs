/*
 * Runs the in-game health bar, the hit-rating pop-ups and the death, resurrection and game-over
 * flow. Health is the value of the Slider on this object, from 0 to 1: a hit adds 0.01, a miss
 * takes 0.1, a heavy hit takes 0.7, and Update watches for the bar to reach 0. On the first frame
 * at zero, PlayerDeaths stops the enemies and hides the player. It then either shows the game-over
 * panel once the allowed deaths are used up, or opens the resurrection panel with a rising diamond
 * cost; ResPlayer refills the bar and brings the player back. Other scripts reach this class
 * through the static _instance and its public flags, and a saved counter of ended runs decides
 * when a rating prompt or a video appears.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using PathologicalGames;
using UnityEngine.UI;

public class TheScoreHp : MonoBehaviour
{
    /// <summary>
    /// Static; Start resets it to 0, and nothing in this class reads it.
    /// </summary>
    public static float ScroeLu;
    /// <summary>
    /// Assigned in Awake to the most recent instance; other scripts and this class's own coroutines
    /// go through it.
    /// </summary>
    public static TheScoreHp _instance = null;
    public GameObject HPtext;
    /// <summary>
    /// Health in the range 0 to 1, where 0 means the player is dead.
    /// </summary>
    private Slider scrollbars;
    public GameObject GameOver;
    /// <summary>
    /// Set by PlayerDeaths and cleared by ResPlayer; it is static, so other scripts can read it
    /// without the instance.
    /// </summary>
    public static bool IsDeath;
    public GameObject Players;
    public GameObject Comboobj;
    public GameObject ComboPar;
    [HideInInspector]
    public int ComboNum;
    public Text ComboTxt;
    public GameObject Prefects;
    public GameObject Goodsobj;
    public GameObject MissObj;
    public GameObject Sub80Hpobj;
    public GameObject AddDiamondobj;
    public GameObject PrefectsPar;
    public GameObject LeftPrefectPre;
    [HideInInspector]
    public int Resurrectiontimes;
    [HideInInspector]
    public int TotelResurrectiontimes;
    /// <summary>
    /// Frames spent at zero health. It is reset while health is above 0, so PlayerDeaths starts
    /// only on the first zero frame of each death.
    /// </summary>
    private int deathtime;
    public GameObject PlayerResurrectionObj;
    [HideInInspector]
    public bool IsGameOver;
    [HideInInspector]
    public int CollidrDiamonds;
    [HideInInspector]
    public bool IsprefectRight;
    [HideInInspector]
    public bool IsPrefectLeft;
    [HideInInspector]
    public bool IsGoodRight;
    [HideInInspector]
    public bool IsGoodLeft;
    public Text ShowMusicTex;
    public int Onces;
    private Material mmat;
    public ParticleSystem SpeedEffects;
    private float EffectNum;
    public GameObject Loads;
    public Camera MainCamera;
    private SpawnPool spawnPool;
    private PrefabPool refabPoolEnemy;
    private PrefabPool refabPoolEnemy1;
    private PrefabPool refabPoolCombe1;
    /// <summary>
    /// Saved count of ended runs, loaded in Start and written to Key_OverNum each time it is
    /// incremented.
    /// </summary>
    private int OverNum;
    public GameObject resUS;
    public Image[] ResUSimage;
    public Text GetTex;
    public GameObject GetTexs;
    [HideInInspector]
    public int SeemvideoResNum;
    /// <summary>
    /// Frames with health above 0; the first such frame after a death shows HPtext again.
    /// </summary>
    private int aliveFrames;
    /// <summary>
    /// Grows with time and is capped at 1. GotoEnd acts only when this equals 1, so a second call
    /// within a second of an accepted one is ignored.
    /// </summary>
    private float endCooldown;
    [HideInInspector]
    public float DeathTimesa;
    /// <summary>
    /// Ensures that only the first GameOvers call on this component increments OverNum.
    /// </summary>
    private int gameOverCalls;
    public bool IsToOvers;
    public bool IsDeathToRes;
    public bool IsNoTouch;
    public bool IsResPlayer;
    [HideInInspector]
    public bool IsFullZuanshi = true;
    /// <summary>
    /// One frame counter per flag: [0] IsprefectRight, [1] IsPrefectLeft, [2] IsGoodRight, [3]
    /// IsGoodLeft. A value of 1 marks the frame the flag was first seen true.
    /// </summary>
    private int[] prefectCountdown = new int[4];

    void Awake()
    {
        // The Slider must sit on the same GameObject; health starts full here and Start sets it to
        // full again.
        scrollbars = GetComponent<Slider>();
        _instance = this;
        scrollbars.value = 1f;
        mmat = GetComponent<Material>();
    }

    void Start()
    {
        OverNum = PlayerPrefs.GetInt("Key_OverNum");
        int language = PlayerPrefs.GetInt("Key_Language");
        // Languages 0 and 1 each get their own label text, size and position; any other value
        // leaves the label as it was authored.
        if (language == 0)
        {
            GetTex.fontSize = 62;
            GetTexs.transform.localPosition = new Vector3(230f, -390f, 0f);
            GetTex.text = "get         x 15";
        }
        else if (language == 1)
        {
            GetTex.fontSize = 55;
            GetTexs.transform.localPosition = new Vector3(208f, -390f, 0f);
            GetTex.text = "获得       x 15";
        }
        // Resets the per-run counters; TotelResurrectiontimes fixes how many deaths the run
        // allows.
        TotelResurrectiontimes = 3;
        Onces = 0;
        CollidrDiamonds = 0;
        ScroeLu = 0f;
        scrollbars.value = 1f;
        spawnPool = PoolManager.Pools["Note"];
        refabPoolCombe1 = new PrefabPool(Resources.Load<Transform>("Combos"));
    }

    private void SubTili()
    {
    }

    void Update()
    {
        // The cap at exactly 1 lets GotoEnd's equality test succeed.
        endCooldown += Time.deltaTime;
        if (endCooldown >= 1f)
        {
            endCooldown = 1f;
        }
        // The S key applies the 0.7 heavy-hit loss through SubHpValue.
        if (Input.GetKeyDown(KeyCode.S))
        {
            SubHpValue();
        }
        // Example: at 0.25 health a heavy hit clamps the bar to 0; the next Update sees 0,
        // deathtime becomes 1 and PlayerDeaths starts, and later frames only increase deathtime. A
        // refill above 0 resets deathtime, so the next death is detected again.
        if (scrollbars.value > 0f)
        {
            DeathTimesa = 0f;
            deathtime = 0;
            aliveFrames++;
            // Only the first alive frame shows the health text, not every frame.
            if (aliveFrames == 1)
            {
                HPtext.SetActive(true);
            }
        }
        if (scrollbars.value == 0f)
        {
            DeathTimesa += Time.deltaTime;
            if (DeathTimesa >= 1f)
            {
                DeathTimesa = 1f;
            }
            aliveFrames = 0;
            deathtime++;
            if (deathtime == 1)
            {
                HPtext.SetActive(false);
                StartCoroutine(PlayerDeaths());
            }
        }
        // Each rating flag is handled the same way. The coroutine that clears it starts only on
        // the first frame the flag is seen true, so raising the flag again during its 0.2 s window
        // does not extend the window.
        if (IsprefectRight)
        {
            prefectCountdown[0]++;
            if (prefectCountdown[0] == 1)
            {
                StartCoroutine(PrefectRighttimeFalse());
            }
        }
        if (IsPrefectLeft)
        {
            prefectCountdown[1]++;
            if (prefectCountdown[1] == 1)
            {
                StartCoroutine(PrefectLefttimeFalse());
            }
        }
        if (IsGoodRight)
        {
            prefectCountdown[2]++;
            if (prefectCountdown[2] == 1)
            {
                StartCoroutine(GoodRighttimeFalse());
            }
        }
        if (IsGoodLeft)
        {
            prefectCountdown[3]++;
            if (prefectCountdown[3] == 1)
            {
                StartCoroutine(GoodLefttimeFalse());
            }
        }
    }

    /// <summary>
    /// Schedules the end sequence: Effeus runs after 0.5 s to stop movement, and GameOvers runs
    /// after 1.75 s. Calls are accepted only once endCooldown has refilled to 1.
    /// </summary>
    public void GotoEnd()
    {
        if (endCooldown == 1f)
        {
            endCooldown = 0f;
            Invoke("Effeus", 0.5f);
            Invoke("GameOvers", 1.75f);
        }
    }

    private void Effeus()
    {
        MoveTo._instance.ControlMove();
        PlayerMove._instance.IsOverMove = true;
    }

    /// <summary>
    /// Only the first call increments and saves OverNum, but every call zeroes enemy speed, shows
    /// the panel, pauses the music, stops the player and enemies and disables the main camera.
    /// Example: going from 4 to 5 shows the resUS prompt; 10, 15, 20 and so on play a video unless
    /// Key_NoAD is nonzero; 5 itself shows the prompt and no video.
    /// </summary>
    public void GameOvers()
    {
        gameOverCalls++;
        if (gameOverCalls == 1)
        {
            OverNum++;
            PlayerPrefs.SetInt("Key_OverNum", OverNum);
            if (OverNum == 5)
            {
                Debug.Log("评价");
                resUS.SetActive(true);
            }
            else if (OverNum >= 10 && OverNum % 5 == 0)
            {
                int noAd = PlayerPrefs.GetInt("Key_NoAD");
                if (noAd == 0)
                {
                    CreatGoogleVideo.Instance.PlayVideo();
                }
            }
        }
        SpwanEnemy._instance.EnemySpeeds = 0f;
        GameOver.SetActive(true);
        StartCoroutine(PlayTheMusics._instance.OverPuaseMusic());
        StopThePlayerAndenemy();
        _instance.MainCamera.enabled = false;
        IsGameOver = true;
        IsToOvers = true;
    }

    /// <summary>
    /// Started once per death by Update. Touch input stays blocked through both waits (0.1 s before
    /// the player is hidden, then 0.5 s more) until the outcome is shown.
    /// </summary>
    IEnumerator PlayerDeaths()
    {
        IsNoTouch = true;
        // Records a general death event and one tagged with the current music id.
        Umeng.Analytics.Event("PlayerDeath");
        int GetMusicId = PlayerPrefs.GetInt("Key_TheMusicID");
        Umeng.Analytics.Event("Playerin" + GetMusicId.ToString() + "Death");
        Time.timeScale = 1f;
        SpwanEnemy._instance.DeathAudio();
        HPtext.SetActive(false);
        Resurrectiontimes++;
        PlayerMove._instance.IsBegin = false;
        IsDeath = true;
        ChangeMatTxe._instance.BallBoom();
        StopThePlayerAndenemy();
        IsGameOver = true;
        IsDeathToRes = true;
        yield return new WaitForSeconds(0.1f);
        Players.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        IsGameOver = true;
        IsDeathToRes = true;
        // Resurrectiontimes already includes this death. With a limit of 3: the first death gives
        // 1 and a cost of 15, the second gives 2 and a cost of 20, and the third gives 3 and ends
        // the game.
        if (Resurrectiontimes >= TotelResurrectiontimes)
        {
            // Applies the same OverNum rule as GameOvers. This path shows the panel itself without
            // calling GameOvers, so gameOverCalls is left unchanged.
            OverNum++;
            PlayerPrefs.SetInt("Key_OverNum", OverNum);
            if (OverNum == 5)
            {
                Debug.Log("评价");
                resUS.SetActive(true);
            }
            else if (OverNum >= 10 && OverNum % 5 == 0 && PlayerPrefs.GetInt("Key_NoAD") == 0)
            {
                CreatGoogleVideo.Instance.PlayVideo();
            }
            GameOver.SetActive(true);
            // Reports the failure under a generic level name and under one built from the music
            // id.
            Umeng.GA.FailLevel("Level Play");
            string levelName = "玩家在" + GetMusicId.ToString() + "关";
            Umeng.GA.FailLevel(levelName);
            _instance.MainCamera.enabled = false;
            StartCoroutine(PlayTheMusics._instance.OverPuaseMusic());
        }
        else if (Resurrectiontimes < TotelResurrectiontimes)
        {
            StopThePlayerAndenemy();
            PlayerResurrectionObj.SetActive(true);
            if (_instance.Resurrectiontimes == 1)
            {
                UIPlayerResurrect._instance.SubZuanshiNum = 15;
                UIPlayerResurrect._instance.Resnum.text = "15";
            }
            else if (_instance.Resurrectiontimes == 2)
            {
                UIPlayerResurrect._instance.SubZuanshiNum = 20;
                UIPlayerResurrect._instance.Resnum.text = "20";
            }
            else if (_instance.Resurrectiontimes == 3)
            {
                UIPlayerResurrect._instance.SubZuanshiNum = 25;
                UIPlayerResurrect._instance.Resnum.text = "25";
            }
            if (TheTilizuanshi.zuanshi >= UIPlayerResurrect._instance.SubZuanshiNum)
            {
                UIPlayerResurrect._instance.IsFullzuanshi();
            }
            else
            {
                UIPlayerResurrect._instance.IsFullzuanshi();
            }
            // Sets the panel's countdown to 10 and flags the resurrection as active before ShowRes
            // displays the panel.
            UIPlayerResurrect._instance.CountDownNum = 10;
            UIPlayerResurrect._instance.IsResurrect = true;
            IsDeathToRes = true;
            UIPlayerResurrect._instance.IsDesCountDown = true;
            UIPlayerResurrect._instance.ShowRes();
        }
        // Touch is allowed again once either the game-over panel or the resurrection panel is up.
        IsNoTouch = false;
    }

    /// <summary>
    /// Restores the player after a resurrection: full health, enemy speed 2, death flags cleared,
    /// player reactivated and PlayerMove sent back to its start prompt. Setting the bar to 1 lets
    /// Update's alive branch reset deathtime, so a later death is caught again.
    /// </summary>
    public void ResPlayer()
    {
        Time.timeScale = 1f;
        IsResPlayer = true;
        HPtext.SetActive(true);
        scrollbars.value = 1f;
        SpwanEnemy._instance.EnemySpeeds = 2f;
        IsDeath = false;
        Players.SetActive(true);
        PlayerMove._instance.IsRoation = false;
        PlayerMove._instance.Playereffects.SetActive(false);
        PlayerMove._instance.ShowTotoStart();
        BGControl._instance.StoptheMoveshan();
        PlayerMove._instance.IsBegin = false;
        IsDeathToRes = false;
        if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
        {
            Time.timeScale = 1f;
        }
        else if (PlayingMusicPlay._instance.speedType == default(SpeedType))
        {
            Time.timeScale = 1f;
        }
        else if (PlayingMusicPlay._instance.speedType == SpeedType.speed15)
        {
            Time.timeScale = 1f;
        }
        // The resurrection panel stays up for 3 more seconds before it is hidden.
        Invoke("HideTHeRes", 3f);
    }

    private void HideTHeRes()
    {
        PlayerResurrectionObj.SetActive(false);
    }

    /// <summary>
    /// Refills health and shows the player but leaves the death flags and enemy speed untouched;
    /// Deaths uses it before it leaves the run.
    /// </summary>
    public void ResGame()
    {
        HPtext.SetActive(true);
        scrollbars.value = 1f;
        Players.SetActive(true);
    }

    public void StopThePlayerAndenemy()
    {
        SpwanEnemy._instance.EnemySpeeds = 0f;
    }

    /// <summary>
    /// Resets the run's tallies (misses, goods, perfects, score and the progress bar) and restores
    /// health, then calls GamesDestory._instance.DesthisgotoLoading.
    /// </summary>
    public void Deaths()
    {
        Time.timeScale = 1f;
        MissControl._instance.MissNum = 0;
        MissControl._instance.GoodNum = 0;
        MissControl._instance.PrefectNum = 0;
        ScoreNum.Scorenum = 0;
        _instance.ResGame();
        TheScoreRun._instance.ToZero();
        GamesDestory._instance.DesthisgotoLoading();
    }

    /// <summary>
    /// Adds 0.01 per call, capped at 1; from 0.95, about five calls refill the bar.
    /// </summary>
    public void AddHpValue()
    {
        if (scrollbars.value <= 1f)
        {
            scrollbars.value += 0.01f;
        }
        if (scrollbars.value >= 1f)
        {
            scrollbars.value = 1f;
        }
    }

    /// <summary>
    /// Heavy hit: takes 0.7 and floors at 0, so two such hits from full health kill the player (1 →
    /// 0.3 → 0).
    /// </summary>
    public void SubHpValue()
    {
        scrollbars.value -= 0.7f;
        if (scrollbars.value <= 0f)
        {
            scrollbars.value = 0f;
        }
    }

    /// <summary>
    /// Miss: takes 0.1 and floors at 0, so about ten misses from full health empty the bar if no
    /// hits refill it in between.
    /// </summary>
    public void SubMissvalue()
    {
        scrollbars.value -= 0.1f;
        if (scrollbars.value <= 0f)
        {
            scrollbars.value = 0f;
        }
    }

    /// <summary>
    /// Spawns a combo pop-up under ComboPar at a fixed local offset, updates the speed particles
    /// from ComboNum and destroys the clone after 0.45 s.
    /// </summary>
    public void CombosControl()
    {
        GameObject combo = Instantiate(Comboobj, ComboPar.transform.position, Quaternion.identity);
        combo.transform.SetParent(ComboPar.transform);
        combo.transform.localScale = new Vector3(1f, 1f, 1f);
        combo.transform.localPosition = new Vector3(-35.2f, 3f, 0f);
        combo.SetActive(false);
        SpeedEffectControl();
        combo.SetActive(true);
        Destroy(combo.gameObject, 0.45f);
    }

    /// <summary>
    /// Right-side perfect pop-up, skipped while IsGoodRight is true. The DOScale over 0.001 s sets
    /// the clone to unit scale almost at once after parenting, and each pop-up is destroyed after
    /// 0.5 s.
    /// </summary>
    public void Perfectscontrol()
    {
        if (!IsGoodRight)
        {
            GameObject tip = Instantiate(Prefects, PrefectsPar.transform.position, Quaternion.identity);
            tip.transform.SetParent(PrefectsPar.transform);
            tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
            Destroy(tip.gameObject, 0.5f);
        }
    }

    /// <summary>
    /// Left-side mirror of Perfectscontrol, using LeftPrefectPre and IsGoodLeft.
    /// </summary>
    public void LeftPerfectscontrol()
    {
        if (!IsGoodLeft)
        {
            GameObject tip = Instantiate(Prefects, LeftPrefectPre.transform.position, Quaternion.identity);
            tip.transform.SetParent(LeftPrefectPre.transform);
            tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
            Destroy(tip.gameObject, 0.5f);
        }
    }

    /// <summary>
    /// Heavy-hit pop-up on the right; unlike the perfect and good pop-ups, it checks no flag.
    /// </summary>
    public void RightSubTOEnemyscontrol()
    {
        GameObject tip = Instantiate(Sub80Hpobj, PrefectsPar.transform.position, Quaternion.identity);
        tip.transform.SetParent(PrefectsPar.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        Destroy(tip.gameObject, 0.5f);
    }

    public void LeftSubTOEnemyscontrol()
    {
        GameObject tip = Instantiate(Sub80Hpobj, LeftPrefectPre.transform.position, Quaternion.identity);
        tip.transform.SetParent(LeftPrefectPre.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        Destroy(tip.gameObject, 0.5f);
    }

    public void RightAddTODiamondscontrol()
    {
        GameObject tip = Instantiate(AddDiamondobj, PrefectsPar.transform.position, Quaternion.identity);
        tip.transform.SetParent(PrefectsPar.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        Destroy(tip.gameObject, 0.5f);
    }

    public void LeftAddTODiamondscontrol()
    {
        GameObject tip = Instantiate(AddDiamondobj, LeftPrefectPre.transform.position, Quaternion.identity);
        tip.transform.SetParent(LeftPrefectPre.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        Destroy(tip.gameObject, 0.5f);
    }

    /// <summary>
    /// Clears the flag and zeroes its counter together, so Update treats the next raise of the flag
    /// as new.
    /// </summary>
    IEnumerator PrefectRighttimeFalse()
    {
        yield return new WaitForSeconds(0.2f);
        IsprefectRight = false;
        prefectCountdown[0] = 0;
    }

    IEnumerator PrefectLefttimeFalse()
    {
        yield return new WaitForSeconds(0.2f);
        IsPrefectLeft = false;
        prefectCountdown[1] = 0;
    }

    IEnumerator GoodRighttimeFalse()
    {
        yield return new WaitForSeconds(0.2f);
        IsGoodRight = false;
        prefectCountdown[2] = 0;
    }

    IEnumerator GoodLefttimeFalse()
    {
        yield return new WaitForSeconds(0.2f);
        IsGoodLeft = false;
        prefectCountdown[3] = 0;
    }

    /// <summary>
    /// Right-side good pop-up, skipped while IsprefectRight is true. Between the two flags,
    /// whichever was raised within the last 0.2 s hides the other rating's pop-up.
    /// </summary>
    public void Goodscontrol()
    {
        if (!IsprefectRight)
        {
            GameObject tip = Instantiate(Goodsobj, PrefectsPar.transform.position, Quaternion.identity);
            tip.transform.SetParent(PrefectsPar.transform);
            tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
            tip.SetActive(true);
            Destroy(tip.gameObject, 0.5f);
        }
    }

    /// <summary>
    /// Left-side mirror of Goodscontrol, using LeftPrefectPre and IsPrefectLeft.
    /// </summary>
    public void GoodsLeftControl()
    {
        if (!IsPrefectLeft)
        {
            GameObject tip = Instantiate(Goodsobj, LeftPrefectPre.transform.position, Quaternion.identity);
            tip.transform.SetParent(LeftPrefectPre.transform);
            tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
            tip.SetActive(true);
            Destroy(tip.gameObject, 0.5f);
        }
    }

    public void LeftMissControl()
    {
        GameObject tip = Instantiate(MissObj, LeftPrefectPre.transform.position, Quaternion.identity);
        tip.transform.SetParent(LeftPrefectPre.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        tip.SetActive(true);
        Destroy(tip.gameObject, 0.5f);
    }

    public void RightMissControl()
    {
        GameObject tip = Instantiate(MissObj, PrefectsPar.transform.position, Quaternion.identity);
        tip.transform.SetParent(PrefectsPar.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        tip.SetActive(true);
        Destroy(tip.gameObject, 0.5f);
    }

    /// <summary>
    /// Same as RightMissControl except that it does not call SetActive(true), so the clone keeps
    /// the prefab's active state.
    /// </summary>
    public void Misscontrol()
    {
        GameObject tip = Instantiate(MissObj, PrefectsPar.transform.position, Quaternion.identity);
        tip.transform.SetParent(PrefectsPar.transform);
        tip.transform.DOScale(new Vector3(1f, 1f, 1f), 0.001f);
        Destroy(tip.gameObject, 0.5f);
    }

    public void PlayerResurrection()
    {
    }

    /// <summary>
    /// Example: a combo of 19 gives emission 0, and any combo of 20 or more gives emission 4.
    /// </summary>
    private void SpeedEffectControl()
    {
        if (ComboNum < 20)
        {
            SpeedEffects.emissionRate = 0f;
        }
        if (ComboNum >= 20 && ComboNum <= 50)
        {
            SpeedEffects.emissionRate = 4f;
        }
        else if (ComboNum >= 50)
        {
            SpeedEffects.emissionRate = 4f;
        }
    }

    public void HideResUs()
    {
        resUS.SetActive(false);
    }

    /// <summary>
    /// Handles the rating prompt: 4 or more stars opens the store page, and the prompt is hidden in
    /// every case.
    /// </summary>
    public void GotoHttp()
    {
        if (RateForUsControl._instance.Starnum >= 4)
        {
            HideResUs();
            Application_link("YOUR_APP_PACKAGE_ID", "com.android.vending");
        }
        else
        {
            HideResUs();
        }
    }

    public static void Application_link(string appPkg, string marketPkg)
    {
        marketPkg = "com.android.vending";
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", new object[0]);
            intent.Call<AndroidJavaObject>("setAction", new object[] { intentClass.GetStatic<string>("ACTION_VIEW") });
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uri = uriClass.CallStatic<AndroidJavaObject>("parse", new object[] { "market://details?id=" + appPkg });
            intent.Call<AndroidJavaObject>("setData", new object[] { uri });
            intent.Call<AndroidJavaObject>("setPackage", new object[] { marketPkg });
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("startActivity", new object[] { intent });
        }
    }
}
