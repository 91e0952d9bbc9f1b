/*
 * Moves the player ship in a two-lane tap game: each accepted tap tweens it with DOTween between
 * local x -0.4 and 0.39, and the first accepted tap also starts the run. Update reads the pointer
 * through Mobes each frame, spins the Rotates object once the run has started, charges one stamina
 * point from PlayerPrefs on the first frame after the start, and plays the end motion when
 * IsOverMove is set. The public moves() repeats the same start and lane-switch logic without
 * reading the pointer. Both paths read and clear flags on singletons such as TheScoreHp,
 * PlaySelectBall and StopGame, and start coroutines that slide the top start banner away and flash
 * the revive object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 玩家移动
/// </summary>
public class PlayerMove : MonoBehaviour
{
    //用来记录玩家飞船的血量值
    public static int PlayerHp = 10;
    //用来记录玩家基础值的百分比
    public static int Baifenbi = 100;
    private Transform m_transform;
    /// <summary>
    /// Set in Awake to the most recent instance. Other scripts reach the player through it, so it
    /// can only be used after this object's Awake has run.
    /// </summary>
    public static PlayerMove _instance;

    public GameObject Rotates;

    /// <summary>
    /// Cached from Rotates in Start and spun in Update while IsRoation is true.
    /// </summary>
    private Transform M_Rotatestrans;

    public static int chiqiushu;

    public static int cuoguoshu;

    public GameObject BeginObj;

    //因为开始关闭小球旋转
    public bool IsRoation;

    /// <summary>
    /// False until the first accepted tap. While it is false a tap takes the start path; after that
    /// every tap takes the lane-switch path.
    /// </summary>
    [HideInInspector] public bool IsBegin;

    //判断第一次是否点击开始
    private int BeginTotelNum = 1;

    /// <summary>
    /// Cleared by the first accepted tap, which makes Update start counting frames in
    /// firstbegintimes. Only Start sets it back to true.
    /// </summary>
    private bool IsfristBegin = true;

    //判断开始后第一次移动，并且减体力
    public bool Isfirststop = true;

    //绿球护盾
    public GameObject Hudunobj;

    [HideInInspector] public bool IsActiveHudun;

    //记录按了多少下
    public int beginNum;

    //玩家移动点位置
    private int[] PlayPos = new int[2];

    //点击屏幕坐标；
    private Vector2 pos = new Vector2(0, 0);

    /// <summary>
    /// Frames counted since IsfristBegin was cleared. Stamina is charged only when this reaches
    /// exactly 1, and only Start resets it, so there is one charge per component lifetime.
    /// </summary>
    private int firstbegintimes;
    private int tilis;
    public GameObject Playereffects;

    private Transform trialTrams;

    //点击穿越停止
    public GameObject Stopobj;

    //点击判断时候停止
    public bool Isstop;

    public GameObject TopToStart;
    /// <summary>
    /// TopToStarControl indexes entries 0 and 1, so this array needs at least two entries: entry 0
    /// slides left and entry 1 slides right.
    /// </summary>
    public GameObject[] TopStartObjs;
    public Animator[] ToptostarAnim;

    //声明存储玩家的坐标位置
    private Vector3 Tag1;
    /// <summary>
    /// Tag1 and Tag2 are the fixed x positions 2.86 and -3.056, combined with the y and z the
    /// player has in Start.
    /// </summary>
    private Vector3 Tag2;

    /// <summary>
    /// movingLeft and movingRight record the direction of the last lane tween: right after a tween
    /// to 0.39, left after a tween to -0.4.
    /// </summary>
    private bool movingLeft;

    private bool movingRight;

    //玩家动画
    private Animator Playeranim;

    /// <summary>
    /// Set from outside this class. Update calls IsoverMove while it is true, and IsoverMove clears
    /// it, so the end motion starts once each time the flag is set.
    /// </summary>
    public bool IsOverMove;

    public GameObject Shadow;
    public GameObject ReslayerObj;

    public Animator PlayerAni;

    private float timetouch;


    /// <summary>
    /// Clears the start flags and publishes the instance in Awake, so other components can read
    /// PlayerMove._instance from their own Start.
    /// </summary>
    private void Awake()
    {
        IsBegin = false;
        IsRoation = false;
        _instance = this;
        m_transform = transform;
    }

    /// <summary>
    /// Resets the first-start state, caches transforms, shows the top start banner and hides the
    /// revive object. ReslayerObj, Playereffects, Rotates and TopToStart are dereferenced here, so
    /// they must be assigned.
    /// </summary>
    private void Start()
    {
        ReslayerObj.SetActive(false);
        Playeranim = gameObject.GetComponent<Animator>();
        trialTrams = Playereffects.transform;
        //一开始就初始化，判断是否第一次移动
        Isfirststop = true;
        //一开始就初始化一次
        firstbegintimes = 0;
        //一开始就初始化
        IsfristBegin = true;

        M_Rotatestrans = Rotates.transform;

        //获取玩家的坐标位置
        TopToStart.SetActive(true);

        Tag1 = new Vector3(2.86f, m_transform.localPosition.y, m_transform.localPosition.z);
        Tag2 = new Vector3(-3.056f, m_transform.localPosition.y, m_transform.localPosition.z);
    }

    /// <summary>
    /// Each frame runs in this order: rotation, the one-time stamina charge, clearing Isfirststop,
    /// tap handling in Mobes, then the end motion. A tap that starts the run inside Mobes therefore
    /// starts the spin and the stamina charge on the next frame.
    /// </summary>
    private void Update()
    {
        //判断点击开始移动就开始旋转
        if (IsBegin) IsRoation = true;
        //旋转
        if (IsRoation)
        {
            // Turns about local Y at -400 degrees per second (20 * -20 * deltaTime), which is
            // about -6.7 degrees per frame at 60 fps. Nothing in this class clears IsRoation, so
            // the spin continues even if IsBegin later turns false.
            M_Rotatestrans.Rotate(0, 20 * Time.deltaTime * -20, 0, Space.Self);
        }


        //触碰第一下播放开始传送门动画与第一下减体力操作
        if (!IsfristBegin)
        {
            firstbegintimes++;
            if (firstbegintimes == 1)
            {
                // Reads the stamina stored under Key_tili (PlayerPrefs returns 0 if the key is
                // absent) and writes it back one lower.
                tilis = PlayerPrefs.GetInt("Key_tili");
                tilis--;
                PlayerPrefs.SetInt("Key_tili", tilis);
            }
        }

        //让穿越停止在开始的时候不能动
        if (IsBegin && Isfirststop) Isfirststop = false;

        Mobes();

        if (IsOverMove) IsoverMove();
    }

    /// <summary>
    /// Stores the current local time under lastTime using DateTime.ToString, so the text follows
    /// the current culture's date format and has to be parsed with that same culture.
    /// </summary>
    private void GetofflineTime()
    {
        PlayerPrefs.SetString("lastTime", DateTime.Now.ToString());
    }

    /// <summary>
    /// 开始移动
    /// </summary>
    public void moves()
    {
        //判断体力是否为负，如果为复满可以走，屏蔽触碰
        if (LoadingControl._instance.IsTouch && !TheScoreHp._instance.IsNoTouch && !TipsControl._instance.IsTips &&
            !Isstop)
        {
            //是移动
            if (!IsBegin)
            {
                // Runs the same start and lane-switch logic as Mobes, but without reading the
                // pointer and with 0.1-second start tweens instead of 0.13. On start it also
                // clears StopGame's IstheStopGame and TheScoreHp's IsDeathToRes. With
                // BeginTotelNum at 1, the first counted tap already passes the count check, so
                // only PlaySelectBall._instance.Isballs can hold a tap back.
                beginNum++;
                if (beginNum >= BeginTotelNum && !PlaySelectBall._instance.Isballs)
                {
                    // Clearing this makes Update charge one stamina point on the next frame.
                    IsfristBegin = false;
                    Playereffects.SetActive(true);
                    PlaySelectBall._instance.isSelectball = false;
                    //判断如果复活的话，就显示一个定位的划过的轨迹动画
                    if (TheScoreHp._instance.IsResPlayer)
                    {
                        // The revive flag is consumed here, so the trail animation and the
                        // 1.5-second revive object play once per revive.
                        TheScoreHp._instance.IsResPlayer = false;
                        BGControl._instance.StarttheMoveshan();
                        Debug.LogError("复活次数！");
                        StartCoroutine(ResPlayers());
                    }

                    //点击移动，判断倒退数值完成，停止与复活可以用
                    if (StopGame._instance.IstheStopGame)
                    {
                        StopGame._instance.IstheStopGame = false;
                    }

                    //判断死亡复活之后关闭
                    if (TheScoreHp._instance.IsDeathToRes)
                    {
                        TheScoreHp._instance.IsDeathToRes = false;
                    }

                    // Each of the three listed speed types sets the time scale to 1; any other
                    // value leaves it unchanged.
                    if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
                    {
                        Time.timeScale = 1f;

                    }
                    else if (PlayingMusicPlay._instance.speedType == SpeedType.Speed5)
                    {
                        Time.timeScale = 1f;
                    }
                    else if (PlayingMusicPlay._instance.speedType == SpeedType.speed15)
                    {
                        Time.timeScale = 1f;
                    }



                    //开始把标志位变为真
                    IsBegin = true;
                    //开始隐藏顶上的start动画
                    StartCoroutine(TopToStarControl());

                    //当走到第一排左边时候
                    if (m_transform.localPosition.x >= -0.4f && m_transform.localPosition.x < 0)
                    {
                        // On the start tap, x in [-0.4, 0) heads right to 0.39 and x in [0, 0.4)
                        // heads left to -0.4; any other x starts the run without moving. PlayPos
                        // counts consecutive taps toward one side and zeroes the other, so the
                        // trail call fires only on the first tap in a new direction.
                        PlayPos[0]++;
                        PlayPos[1] = 0;
                        if (PlayPos[0] == 1)
                        {
                            TrailPos1();
                        }
                        if (!Isstop)
                        {
                            //判断是否动画
                            movingLeft = false;
                            movingRight = true;
                            // DOLocalMoveX animates only local x over 0.1 seconds; y and z keep
                            // their current values.
                            m_transform.DOLocalMoveX(0.39f, 0.1f);
                        }
                    }
                    //当走到第二排右边时候
                    else if (m_transform.localPosition.x < 0.4f && m_transform.localPosition.x >= 0)
                    {
                        PlayPos[1]++;
                        PlayPos[0] = 0;
                        if (PlayPos[1] == 1)
                        {
                            TrailPos2();
                        }
                        if (!Isstop)
                        {
                            m_transform.DOLocalMoveX(-0.4f, 0.1f);
                            movingLeft = true;
                            movingRight = false;
                        }
                    }
                }
            }
//----------------------------------------
            //判断按了多少下,如果开始为真执行移动操作
            if (IsBegin)
            {
                // IsBegin was just set above, so a tap that starts the run also falls into this
                // block in the same call. It is counted again here and reads local x again.
                beginNum++;
                if (beginNum >= BeginTotelNum && !PlaySelectBall._instance.Isballs)
                {
                    IsfristBegin = false;

                    PlaySelectBall._instance.isSelectball = false;
                    //开始点击操作
                    IsBegin = true;
                    //玩家移动总机
                    if (m_transform.localPosition.x >= -10.566f && m_transform.localPosition.x < 0)
                    {
                        // While running, the lanes use the wider ranges [-10.566, 0) on the left
                        // and [0, 10.58) on the right, so any x within them toggles. For example,
                        // x = -0.4 tweens to 0.39, and the next tap at 0.39 tweens back to -0.4.
                        PlayPos[0]++;
                        PlayPos[1] = 0;
                        //播放玩家拖尾效果
                        if (PlayPos[0] == 1)
                        {
                            TrailPos1();
                        }
                        if (!Isstop)
                        {
                            m_transform.DOLocalMoveX(0.39f, 0.1f);
                            movingLeft = false;
                            movingRight = true;
                        }
                        //当走到第二排右边时候
                    }
                    else if (m_transform.localPosition.x < 10.58f && m_transform.localPosition.x >= 0)
                    {
                        PlayPos[1]++;
                        PlayPos[0] = 0;
                        if (PlayPos[1] == 1)
                        {
                            TrailPos2();
                        }
                        if (!Isstop)
                        {
                            movingLeft = true;
                            movingRight = false;
                            m_transform.DOLocalMoveX(-0.4f, 0.1f);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 玩家的移动
    /// </summary>
    private void Mobes()
    {
        //判断体力是否为负，如果为复满可以走，屏蔽触碰
        if (LoadingControl._instance.IsTouch && !TheScoreHp._instance.IsNoTouch && !TipsControl._instance.IsTips &&
            !Isstop)
        {
            //如果点击中
            if (Input.GetMouseButtonDown(0))
            {
                // Mobes polls the left button or first touch under the same gates as moves(). pos
                // is in screen pixels, with the origin at the bottom left.
                pos = Input.mousePosition;
                //屏蔽范围外的触碰
                if (pos.x >= 0 && pos.x <= Screen.width * 0.859f && pos.y >= 0 && pos.y <= Screen.height * 0.931f)
                {
                    //是移动
                    if (!IsBegin)
                    {
                        //开始的按键start是否被点击
                        if (pos.x > 0.168f * Screen.width &&
                            pos.y > 0.1199f * Screen.height)
                        {
                            // Taps count only if they fall within 85.9% of the width and 93.1% of
                            // the height, and the start tap must also be right of 16.8% of the
                            // width and above 11.99% of the height. On a 1080x1920 screen that is
                            // x in (181.44, 927.72] and y in (230.208, 1787.52].
                            beginNum++;
                            //判断是否是琴键帮助点击，一满足点击条件（1：判断是否复活等待结束（复活的时候，玩家不能触碰点）
                            //2：限定规定了起始点位置点击，当没有机会玩游戏的时候，点击开始不能点击（已经开启为true） ）就开灭球与产生的动画
                            if (beginNum >= BeginTotelNum && !PlaySelectBall._instance.Isballs)
                            {
                                IsfristBegin = false;
                                Playereffects.SetActive(true);
                                PlaySelectBall._instance.isSelectball = false;
                                //判断如果复活的话，就显示一个定位的划过的轨迹动画
                                if (TheScoreHp._instance.IsResPlayer)
                                {
                                    TheScoreHp._instance.IsResPlayer = false;
                                    BGControl._instance.StarttheMoveshan();
                                    // Unlike moves(), this path also calls PlayingMusicPlay's
                                    // XHJSPlayMusics on a revive.
                                    PlayingMusicPlay._instance.XHJSPlayMusics();
                                    Debug.LogError("复活次数！");
                                    StartCoroutine(ResPlayers());
                                }

                                if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
                                {
                                    Time.timeScale = 1f;

                                }
                                else if (PlayingMusicPlay._instance.speedType == SpeedType.Speed5)
                                {
                                    Time.timeScale = 1f;
                                }
                                else if (PlayingMusicPlay._instance.speedType == SpeedType.speed15)
                                {
                                    Time.timeScale = 1f;
                                }

                                //判断开始标志位为 假就改成真
                                IsBegin = true;
                                StartCoroutine(TopToStarControl());

                                //当走到第一排左边时候
                                if (m_transform.localPosition.x >= -0.4f && m_transform.localPosition.x < 0)
                                {
                                    PlayPos[0]++;
                                    PlayPos[1] = 0;
                                    //播放轨迹效果
                                    //点两下播放拖尾
                                    if (PlayPos[0] == 1)
                                        TrailPos1();
                                    if (!Isstop)
                                    {
                                        movingLeft = false;
                                        movingRight = true;
                                        // A start tap from the pointer tweens over 0.13 seconds;
                                        // later taps tween over 0.1.
                                        m_transform.DOLocalMoveX(0.39f, 0.13f);
                                    }

                                    //当走到第二排右边时候
                                }
                                else if (m_transform.localPosition.x < 0.4f && m_transform.localPosition.x >= 0)
                                {
                                    PlayPos[1]++;
                                    PlayPos[0] = 0;
                                    if (PlayPos[1] == 1)
                                        TrailPos2();
                                    if (!Isstop)
                                    {
                                        m_transform.DOLocalMoveX(-0.4f, 0.13f);
                                        movingLeft = true;
                                        movingRight = false;
                                    }
                                }
                            }
                        }
                    }
//----------------------------------------
                    //判断按了多少下,如果开始为真执行移动操作
                    if (IsBegin)
                    {
                        // As in moves(), the starting tap falls into this block in the same frame
                        // and is counted again.
                        beginNum++;
                        if (beginNum >= BeginTotelNum && !PlaySelectBall._instance.Isballs)
                        {
                            IsfristBegin = false;
                            PlaySelectBall._instance.isSelectball = false;

                            //开始点击操作
                            IsBegin = true;
                            //玩家移动总机
                            if (m_transform.localPosition.x >= -10.566f && m_transform.localPosition.x < 0)
                            {
                                // PlayPos[0] counts taps while the player is on the left half;
                                // resetting PlayPos[1] lets the next right-side tap trigger
                                // TrailPos2 again.
                                PlayPos[0]++;
                                PlayPos[1] = 0;
                                //播放玩家拖尾效果
                                if (PlayPos[0] == 1)
                                {
                                    TrailPos1();
                                }

                                if (!Isstop)
                                {
                                    m_transform.DOLocalMoveX(0.39f, 0.1f);
                                    movingLeft = false;
                                    movingRight = true;
                                }
                                //当走到第二排右边时候
                            }
                            else if (m_transform.localPosition.x < 10.58f && m_transform.localPosition.x >= 0)
                            {
                                PlayPos[1]++;
                                PlayPos[0] = 0;
                                //播放拖尾效果
                                if (PlayPos[1] == 1)
                                {
                                    TrailPos2();
                                }
                                if (!Isstop)
                                {
                                    movingLeft = true;
                                    movingRight = false;
                                    m_transform.DOLocalMoveX(-0.4f, 0.1f);
                                }
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 隐藏开始
    /// </summary>
    private void Begins()
    {
        // Deactivating the player object also stops Update, and with it all tap handling, until
        // the object is activated again.
        gameObject.SetActive(false);
    }

    private void TrailPos1()
    {
    }

    private void TrailPos2()
    {
    }

    /// <summary>
    /// The animators are switched off first so they stop driving these objects. After one frame the
    /// two halves slide to local x -900 and 900 over 0.3 seconds, and once 0.5 seconds of scaled
    /// time have passed the banner is hidden.
    /// </summary>
    private IEnumerator TopToStarControl()
    {
        // 关闭动画组件
        for (int i = 0; i < ToptostarAnim.Length; i++)
        {
            ToptostarAnim[i].enabled = false;
        }
        yield return null;

        TopStartObjs[0].transform.DOLocalMoveX(-900, 0.3f);
        TopStartObjs[1].transform.DOLocalMoveX(900, 0.3f);

        yield return new WaitForSeconds(0.5f);
        TopToStart.SetActive(false);
    }

    /// <summary>
    /// Reactivates the banner and turns its animators back on, undoing what TopToStarControl
    /// switched off.
    /// </summary>
    public void ShowTotoStart()
    {
        TopToStart.SetActive(true);
        for (int i = 0; i < ToptostarAnim.Length; i++)
        {
            ToptostarAnim[i].enabled = true;
        }
    }

    /// <summary>
    /// Moves the player 15 units along local z over 3 seconds at constant speed, so z = 2 ends at
    /// 17, and shrinks Rotates to scale 0.4 over the same 3 seconds.
    /// </summary>
    public void IsoverMove()
    {
        IsOverMove = false;
        m_transform.DOLocalMoveZ(m_transform.localPosition.z + 15, 3).SetEase(Ease.Linear);
        Rotates.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 3f);
    }

    /// <summary>
    /// Shows ReslayerObj for 1.5 seconds of scaled time. It has to be run through StartCoroutine,
    /// as moves and Mobes do.
    /// </summary>
    public IEnumerator ResPlayers()
    {
        ReslayerObj.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        ReslayerObj.SetActive(false);
    }

    /// <summary>
    /// Calls SpwanEnemy's PlayerShareClip and runs PlayerAni for 0.25 seconds. Invoke finds
    /// HidePlayerShare by its name string, so that string must match the method name exactly.
    /// </summary>
    public void PlayerShare()
    {
        SpwanEnemy._instance.PlayerShareClip();
        PlayerAni.enabled = true;
        Invoke("HidePlayerShare", 0.25f);
    }

    private void HidePlayerShare()
    {
        PlayerAni.enabled = false;
    }
}
