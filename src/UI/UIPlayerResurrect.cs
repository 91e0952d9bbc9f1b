/*
 * Drives the revive popup shown after the player dies. Update runs a per-second countdown on
 * unscaled time. The player can revive by watching a video, which is limited per day through
 * "Key_OnceNum" and to one per run through TheScoreHp.SeemvideoResNum. They can also pay gems at a
 * price that rises with TheScoreHp.Resurrectiontimes. When the countdown ends, BackGame either
 * returns from the not-enough-gems panel to the revive panel or ends the run through GotoEnd.
 * Video and purchase results arrive through the public GetResurrect, GetDiamonds and PaySucceed
 * methods. Daily counters live in PlayerPrefs and are refreshed by UpdateTime when the calendar
 * day changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class UIPlayerResurrect : MonoBehaviour {

    public static UIPlayerResurrect _instance;

    public Text Counttex;
    public int Counts;
    [HideInInspector]
    public int CountDownNum = 5;

    [HideInInspector]
    public bool Iscountdown;   

    /// <summary>
    /// Frames spent counting since Start; Update uses it so Counts increases only on the first
    /// counting frame.
    /// </summary>
    int isCounttime;
    //窗口中是否复活
    [HideInInspector]
    public bool IsResurrect;

    public Button SeevideoBut;
    public Button PayBut;

    public GameObject StopObj;
    //复活条
    public GameObject[] FullzuanshiObj;
    public GameObject[] NoFullzuanshiObj;
    //是否点击复活视频复活
    [HideInInspector]
    public bool SeeMovieResurrect;
    [HideInInspector]
    public bool IsSeeMovie;
    Animator ResAni;
    //是否可以倒数
    public bool IsDesCountDown;
    //语言变化
    private int Language;
    public Text[] ResTexttatel;
    public Text Resnum;

    //改变钻石数量
    [HideInInspector]
    public int SubZuanshiNum=20;
   

    public Image Backimage;
    public Sprite XBut;
    public Sprite ReturnBut;
    //绑定UI
    public GameObject Fullobj;
    public GameObject NoFullobj;
    Animator FullAni;
    Animator NoFullAni;
    //每日看视频复活
    //是否看视频加钻石
    [HideInInspector]
    public bool IsPlayerSeeMovieDiamond;
    //看视频次数
    [HideInInspector]
    public int ToadySeeMovienum;//看视频次数
  
    public GameObject ErroeObj;
    public Text ErrorTex;
    public Text MovieNum;

    /// <summary>
    /// Unscaled seconds gathered toward the next countdown tick; it is clamped to exactly 1.
    /// </summary>
    float deathtime;
    float overtime;

    //初始化次数
    int OverNum;

    public GameObject FreeObj;
    public GameObject zuanshiObj;
    public Text OnceText;
    public int OncetodaySeeMovieNum;
    public GameObject SeeMoiveObj;
    public GameObject PayObj;
    public Text[] Tatels;

    /// <summary>
    /// True while the not-enough-gems panel is up; BackGame then acts as a return button instead of
    /// ending the run.
    /// </summary>
    bool IsNoFullUI;
    //防止钱购买失败来回腿
    [HideInInspector]
    public bool IsPlayingPay;
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
		// "Key_frequency" holds the remaining gem-reward videos and "Key_OnceNum" the remaining
		// revive videos.
		ToadySeeMovienum = PlayerPrefs.GetInt("Key_frequency");
        MovieNum.text = ToadySeeMovienum.ToString();

        OncetodaySeeMovieNum = PlayerPrefs.GetInt("Key_OnceNum");

		FullAni = Fullobj.GetComponent<Animator>();
		NoFullAni = NoFullobj.GetComponent<Animator>();
      Backimage.sprite = XBut;
		// The revive label shows 15 to match the first revive's price in SubDiamondtoResurrect.
		CountDownNum = 10;
		Resnum.text = "15";
		ResAni = this.gameObject.GetComponent<Animator>();
        isCounttime = 0;

        // A 0.01-second tween snaps the panel to local x = 0, bringing it on screen almost at
        // once.
        this.gameObject.transform.DOLocalMoveX(0,0.01f,false);
       
        ShowRes();

        ChangeLanguage();

		// This runs after the labels are filled, so a new-day reset overwrites them with fresh
		// values.
		UpdateTime();

        // Initial layout: the free-gem and gem-pay buttons are shown, and the video and purchase
        // buttons are hidden.
        FreeObj.SetActive(true);
        zuanshiObj.SetActive(true);
        FreeObj.transform.localPosition = new Vector3(243,-730,0);
        zuanshiObj.transform.localPosition = new Vector3(243, -586,0);

        SeeMoiveObj.SetActive(false);
        PayObj.SetActive(false);
        SeeMoiveObj.transform.localPosition = new Vector3(243, -525, 0);
        PayObj.transform.localPosition = new Vector3(243, -678, 0);
    }

    void HidetodaySeemovie()
    {

        SeeMoiveObj.SetActive(false);
        // PayObj moves into the slot the hidden video button leaves.
        PayObj.transform.localPosition = new Vector3(243, -658, 0);
    }
    void UpdateTime()
    {
        DateTime nowtime = DateTime.Now;

        string dateTime = PlayerPrefs.GetString("lastTime");

        DateTime dt = Convert.ToDateTime(dateTime);

        TimeSpan lastSpan = new TimeSpan(dt.Ticks);

        TimeSpan nowSpan = new TimeSpan(nowtime.Ticks);

        // TimeSpan.Days from ticks counts whole days since DateTime.MinValue, which compares
        // calendar days. For example, a last time of 23:50 and a current time of 00:10 the next
        // day differ by 1 day, so the reset runs.
        if (nowSpan.Days > lastSpan.Days)
        {
            Debug.LogError("更新时间");
            PlayerPrefs.SetInt("Key_todaySeeMovieNum", 0);
            //如果此时置为0  那么将无法看视频  激活按钮

            ToadySeeMovienum = PlayerPrefs.GetInt("Key_frequency");
            MovieNum.text = ToadySeeMovienum.ToString();
           
            
            // Each new day grants 5 revive videos, and the value is written back so Update reads
            // it.
            PlayerPrefs.SetInt("Key_OnceNum", 5);
            OncetodaySeeMovieNum = PlayerPrefs.GetInt("Key_OnceNum");
            OnceText.text = OncetodaySeeMovieNum.ToString();
        }
    }

    void ChangeLanguage()
    {
        Language = PlayerPrefs.GetInt("Key_Language");
        // 0 selects English and 1 selects Chinese; any other value leaves the texts as authored.
        if (Language == 0)
        {    
            ResTexttatel[0].text = "Continue from last checkpoint?";
            ResTexttatel[1].text = "Not enough gems!";

            Tatels[0].text = "Free gems X15";
            Tatels[1].text = "Get gems x600";
        }
        else if (Language == 1)
        {
            ResTexttatel[0].text = "是否复活？";
            ResTexttatel[1].text = "宝石不足！";

            Tatels[0].text = "免费获得钻石x15";
            Tatels[1].text = "获得钻石x600";
        }
    }

    void Update()
    {
        // Re-read every frame so changes made by other code show up on the next frame.
        OncetodaySeeMovieNum = PlayerPrefs.GetInt("Key_OnceNum");

        //判断免费钻石按钮是否激活
        if ((TheScoreHp._instance.SeemvideoResNum >=1 && OncetodaySeeMovieNum <= 0) ||
            (TheScoreHp._instance.SeemvideoResNum >= 1 && OncetodaySeeMovieNum > 0) ||
            (TheScoreHp._instance.SeemvideoResNum < 1 && OncetodaySeeMovieNum <= 0))
        {
            // The three clauses together hold unless SeemvideoResNum < 1 and OncetodaySeeMovieNum
            // > 0. With 0 video revives used and 3 views left, the button stays; with 0 views
            // left, it hides.
            FreeObj.SetActive(false);
            zuanshiObj.transform.localPosition = new Vector3(243, -658, 0);
        }


        ToadySeeMovienum = PlayerPrefs.GetInt("Key_frequency");
        // With no gem videos left, that button is hidden and PayObj moves up to the -658 slot.
        if (ToadySeeMovienum <= 0)
        {
            SeeMoiveObj.SetActive(false);
            PayObj.transform.localPosition = new Vector3(243, -658, 0);
        }

       


        // Setting IsResurrect starts the countdown, and Iscountdown stays true until BackGame's
        // game-over branch clears it.
        if (IsResurrect)
        {
            StopObj.SetActive(false);
            Iscountdown = true;
        }
        if (Iscountdown)
        {
            DeathTimeDown();
            isCounttime++;
            if (isCounttime == 1)
            {
                Counts++;
            }
        }
        

		MovieNum.text = ToadySeeMovienum.ToString();
        OnceText.text = OncetodaySeeMovieNum.ToString();

        // Pressing the A key applies the same hiding as running out of videos.
        if (Input.GetKeyDown(KeyCode.A))
        {
            HideSeeMovieBut();
            HidetodaySeemovie();
        }
    }

    void DeathTimeDown()
    {
      
        // Clearing IsDesCountDown pauses the countdown but keeps the partial second in deathtime.
        if (this.IsDesCountDown)
        {
            deathtime += Time.unscaledDeltaTime;
            if (deathtime >= 1)
            {
                // The clamp makes the equality check below reliable despite variable frame times.
                deathtime = 1;
            }
            if (deathtime == 1)
            {
                if (CountDownNum >= -2)
                {
                    Counttex.text = CountDownNum.ToString();
                    CountDownNum--;
                    deathtime = 0;
                    SpwanEnemy._instance.ResCoountDown();
                }
                // Worked trace from 10: ticks show 10 down to -1. After -1 is shown the counter
                // becomes -2, so BackGame runs on the twelfth tick.
                if (CountDownNum <= -2)
                {

                    BackGame();
                }
            }

        }
    }
    /// <summary>
    /// Six one-second ticks on scaled time, followed by BackGame.
    /// </summary>
    IEnumerator TimeCountDown()
    {

        Counttex.text = CountDownNum.ToString();
        CountDownNum--;
        yield return new WaitForSeconds(1);

        Counttex.text = CountDownNum.ToString();
        CountDownNum--;
        yield return new WaitForSeconds(1);

        Counttex.text = CountDownNum.ToString();
        CountDownNum--;
        yield return new WaitForSeconds(1);

        Counttex.text = CountDownNum.ToString();
        CountDownNum--;
        yield return new WaitForSeconds(1);

        Counttex.text = CountDownNum.ToString();
        CountDownNum--;
        yield return new WaitForSeconds(1);

        Counttex.text = CountDownNum.ToString();
        CountDownNum--;
        yield return new WaitForSeconds(1);
        BackGame();
    }
    //看视频领取复活次数
    public void SeeMoveToResrrect()
    {

        OncetodaySeeMovieNum = PlayerPrefs.GetInt("Key_OnceNum");

        Debug.Log("SeemvideoResNum:" + TheScoreHp._instance.SeemvideoResNum + "OncetodaySeeMovieNum:" + OncetodaySeeMovieNum);
        // A video revive is allowed only if none has been used this run and the daily count is
        // above 0; otherwise an error shows for 2 seconds.
        if (TheScoreHp._instance.SeemvideoResNum < 1 && OncetodaySeeMovieNum > 0)
        {            
            IsSeeMovie = true;
            Debug.Log("看视频");

            CreatGoogleVideo.Instance.PlayVideo();
        }
        else
        {
            ErroeObj.SetActive(true);
            if (Language == 0)
            {
                ErrorTex.text = "Insufficient number of times";
            }

            else if (Language == 1)
            {
                ErrorTex.text = "次数不足";
            }

            // Invoke finds HideErroe by name, so renaming that method breaks the call.
            this.Invoke("HideErroe", 2);

            FreeObj.SetActive(false);
            zuanshiObj.transform.localPosition = new Vector3(243, -658, 0);
        }
    }

    void HideErroe()
    {
        ErroeObj.SetActive(false);
    }

    public void GetResurrect()
    {
        int TheMusicID = PlayerPrefs.GetInt("Key_TheMusicID");
        // Event name example: music 3 on the first revive gives "PIn3Mto1toRes".
        Umeng.Analytics.Event("PIn" + TheMusicID.ToString() + "Mto" + TheScoreHp._instance.Resurrectiontimes.ToString() + "toRes");
  
        // Raising SeemvideoResNum makes Update hide the free button for the rest of the run.
        TheScoreHp._instance.SeemvideoResNum++;
        OncetodaySeeMovieNum--;
        PlayerPrefs.SetInt("Key_OnceNum", OncetodaySeeMovieNum);
        OnceText.text = OncetodaySeeMovieNum.ToString();
        IsDesCountDown = false;
        StartCoroutine(this.HideRes());
    }

    public void HideSeeMovieBut()
    {
        // Needs at least two video revives, which is stricter than Update's check.
        if (TheScoreHp._instance.SeemvideoResNum > 1)
        {
            FreeObj.SetActive(false);
            zuanshiObj.transform.localPosition = new Vector3(243, -658, 0);
        }
    }

    public void SubDiamondtoResurrect()
    { 
        
        int TheMusicID = PlayerPrefs.GetInt("Key_TheMusicID");
        Umeng.Analytics.Event("Pin" + TheMusicID.ToString() + "LDTo" + TheScoreHp._instance.Resurrectiontimes.ToString() + "R");
        // Price by revive number: 1→15, 2→20, 3→25. For example, on revive 2 with 18 gems, 18 <
        // 20, so the not-enough panel opens.
        if (TheScoreHp._instance.Resurrectiontimes == 1)
        {
            SubZuanshiNum = 15;
            Resnum.text = "15";
        }
        else if (TheScoreHp._instance.Resurrectiontimes == 2)
        {
            SubZuanshiNum = 20;
            Resnum.text = "20";
        }
        else if(TheScoreHp._instance.Resurrectiontimes == 3)
        {
            SubZuanshiNum = 25;
            Resnum.text = "25";
        }

        if (TheTilizuanshi.zuanshi >= SubZuanshiNum)
        {            
            TheTilizuanshi.zuanshi -= SubZuanshiNum;
            TheTilizuanshi._instance.SaveNum();
            Umeng.GA.Buy("Res", 1, SubZuanshiNum);
            // The countdown stops before the hide animation so it cannot reach BackGame during the
            // revive.
            IsDesCountDown = false;
            StartCoroutine(this.HideRes());
        }

        else
        {
            Debug.Log("钻石不足，扣费失败");
            IsDesCountDown = false;
            IsNoFullzuanshi();
            ChangeNoFullDiamondToRes();          
        }
    }

    //显示不够钻石UI
    public void ChangeNoFullDiamondToRes()
    {
        Debug.LogError("显示钻石不够画面");
        // Toggling the panel off and on restarts its Animator from the entry state, replaying its
        // show animation.
        NoFullobj.SetActive(false);
        NoFullAni.enabled = true;

        NoFullobj.SetActive(true);

		Fullobj.SetActive(false);
    }
    public void BackGame()
    {
        if (!IsNoFullUI)
        {
            // Time scale is restored before the game-over screen and music coroutine run.
            Time.timeScale = 1;
            Iscountdown = false;
            TheScoreHp._instance.GameOver.SetActive(true);
            this.GotoEnd();
        }
        else if (IsNoFullUI)
        {
            // Returning from the not-enough panel resumes the countdown on the full-gem panel.
            IsDesCountDown = true;
            IsFullzuanshi();
            IsNoFullUI = false;

            ChangeFullDiamondToRes();
        }
    }

    public void ChangeFullDiamondToRes()
    {
        Fullobj.SetActive(false);
        Fullobj.SetActive(true);
        IsFullzuanshi();
		FullAni.enabled = true;

		NoFullobj.SetActive(false);
    }

    void GotoEnd()
    {
         OverNum = PlayerPrefs.GetInt("Key_OverNum");
         OverNum++;
         PlayerPrefs.SetInt("Key_OverNum", OverNum);
        // OverNum counts game overs across sessions. The rating prompt shows on the 3rd, 8th and
        // 13th. From the 20th, every 5th (20, 25, 30…) plays a video unless "Key_NoAD" is nonzero.
        if(OverNum== 3|| OverNum == 8||OverNum == 13)
        {
            Debug.Log("评价");
            TheScoreHp._instance.resUS.SetActive(true);
        }
        else if(OverNum >= 20 && OverNum % 5 == 0 && PlayerPrefs.GetInt("Key_NoAD") == 0)
        {
            CreatGoogleVideo.Instance.PlayVideo();           
        }
        
        IsResurrect = false;

        TheTilizuanshi._instance.SaveNum();
        TheScoreHp._instance.IsGameOver = true;
        TheScoreHp._instance.MainCamera.enabled = false;
        // The coroutine runs on PlayTheMusics's object because this object is deactivated right
        // after, which would stop coroutines started here.
        StartCoroutine(PlayTheMusics._instance.OverPuaseMusic());
        this.gameObject.SetActive(false);
    }
    public void IsFullzuanshi()
    {
        Backimage.sprite = XBut;

        // NoFullzuanshiObj is indexed with FullzuanshiObj's length, so it must be at least as
        // long.
        for(int i = 0; i < FullzuanshiObj.Length; i++)
        {
            FullzuanshiObj[i].SetActive(true);
            NoFullzuanshiObj[i].SetActive(false);
        }
    }

    //看视频获得钻石
    public void SeeMovieAddDiamond()
    {
        ToadySeeMovienum = PlayerPrefs.GetInt("Key_frequency");

        if (ToadySeeMovienum > 0)
        {
          
             // The flag records that the pending video is for gems, not a revive.
             IsPlayerSeeMovieDiamond = true;
            CreatGoogleVideo.Instance.PlayVideo();
           
        }
        else if(ToadySeeMovienum<=0)
        {
            ErroeObj.SetActive(true);
            if (Language == 0)
            {
                ErrorTex.text = "Insufficient number of times";
            }

            else if (Language == 1)
            {
                ErrorTex.text = "本局次数已用完";
            }
            this.Invoke("HideErroe", 2);
        }
    }
    public void GetDiamonds()
    {
        ToadySeeMovienum--;
        PlayerPrefs.SetInt("Key_frequency", ToadySeeMovienum);
        MovieNum.text = ToadySeeMovienum.ToString();
        // 15 gems match the "Free gems X15" label, and the lowered view count is persisted first.
        TheTilizuanshi.zuanshi += 15;

        TheTilizuanshi._instance.SaveNum();
        TheTilizuanshi._instance.SaveNum();
    }

    public void IsNoFullzuanshi()
    {
        Backimage.sprite = ReturnBut;
        // This makes the next BackGame return to the full panel instead of ending the run.
        IsNoFullUI = true;


        for (int i = 0; i < FullzuanshiObj.Length; i++)
        {
            FullzuanshiObj[i].SetActive(false);
            NoFullzuanshiObj[i].SetActive(true);
        }
    }

    public void PaydiaMond()
    {
        // Set before the purchase request so a failed payment can be told apart.
        IsPlayingPay = true;
        PurcharsingOnOurself.Instacne.BuyProductID("diamond100");
    }

    public void PaySucceed()
    {
        // 600 gems match the "Get gems x600" label.
        TheTilizuanshi.zuanshi += 600;
        TheTilizuanshi._instance.SaveNum();

        Umeng.GA.Bonus(600, Umeng.GA.BonusSource.Source3);
    }
    public void ShowRes()
    {
        // Any exception from the Animator calls is swallowed, so Start still goes on to
        // ChangeLanguage and UpdateTime.
        try
        {
            ResAni.SetBool("Show", true);
            ResAni.SetBool("Hide", false);
        }
        catch
        {

        }
    }

    public IEnumerator HideRes()
    {
        // The hide animation gets one second before the player revives, and another 0.5 seconds
        // before the panel deactivates.
        ResAni.SetBool("Hide", true);
        ResAni.SetBool("Show", false);
        yield return new WaitForSeconds(1);

        TheScoreHp._instance.ResPlayer();

        yield return new WaitForSeconds(0.5f);

        this.gameObject.SetActive(false);
        // StopObj is restored after Update hid it when IsResurrect was set.
        StopObj.SetActive(true);
    }
   
}
