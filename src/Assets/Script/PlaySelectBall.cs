/*
 * Shows and hides the ball-selection UI. Buttons call GotoSelectBalls or HideSelectBalls, which
 * flip isSelectball and swap the panels. Update then turns that flag into a single SetActive on
 * XuanqiuUI, and hides XuanqiuUI once when PlayerMove reports that the game has begun.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PlaySelectBall : MonoBehaviour
{
    public static PlaySelectBall _instance;
    public GameObject XuanqiuUI;

    /// <summary>
    /// 球状替换界面的按钮
    /// </summary>
    public Button[] GotoSelectbut;
    /// <summary>
    /// 选择球状的界面
    /// </summary>
    public GameObject SelectBallsObj;

    public Button Back;

    public Button Play;

    public Button jiesuo;

    public bool IsAngle;

    public bool Isballs = false;
    public  bool isSelectball=true;


    private bool IsMouseDown=true;

    public GameObject StopObj;

    public GameObject ToptoStart;

    /// <summary>
    /// Update compares this against the bottom-left 16.8% by 11.99% of the screen; at (0,0) it is
    /// inside.
    /// </summary>
    Vector2 pos = new Vector2(0, 0);

    public Text tex;

    private int  beginFrames=0;
    private int showFrames=0;
    private int hideFrames=0;



    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        Isballs = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (pos.x<=0.168f*Screen.width && pos.y<=0.1199f * Screen.height)
        {
            if (isSelectball)
            {
                // showFrames and hideFrames make each state change call SetActive only on its
                // first frame. Switching state resets the other counter, so the next switch fires
                // again.
                hideFrames = 0;
                   
                showFrames++;
                if (showFrames==1)
                {
                    XuanqiuUI.SetActive(true);
                }
            }
            else
            {
                hideFrames++;
                if (hideFrames==1)
                {
                    XuanqiuUI.SetActive(false);
                }
                showFrames = 0;
            }
        }
        if (PlayerMove._instance.IsBegin)
        {
            // beginFrames is never reset, so XuanqiuUI is hidden only on the first frame after the
            // game begins.
            beginFrames++;
            if (beginFrames==1)
            {
                XuanqiuUI.SetActive(false);
            }
        }
       
    }
    /// <summary>
    /// 选择小球按钮
    /// </summary>
    public void GotoSelectBalls()
    {
        SpwanEnemy._instance.BackAudio();
      
        isSelectball = true;
         PlayerMove._instance.beginNum = 0;
        SelectBallsObj.SetActive(true);
        SelectBall._instance.k = 0;

        if (StopObj!=null)
        {
            StopObj.SetActive(false);
        }
      ToptoStart.SetActive(false);
    }

    /// <summary>
    /// 隐藏小球
    /// </summary>
    public void HideSelectBalls()
    {
        SpwanEnemy._instance.BackAudio();
        
        ToptoStart.SetActive(true);
        StopObj.SetActive(true);
        // Clearing isSelectball lets Update hide XuanqiuUI on the next frame.
        isSelectball = false;
        SelectBallsObj.SetActive(false);
        Debug.Log("HideStop");
    }
    /// <summary>
    /// 小球替换
    /// </summary>
    public void SelectBallPlayGame()
    {
        isSelectball = false;
        Debug.Log("替换主角");
    }
   /// <summary>
   /// 解锁
   /// </summary>
    public void Jiesuoqiu()
    {
        Debug.Log("解锁球");
    }

    public void IsBalls()
    {
        Isballs = true;           
    }

}
