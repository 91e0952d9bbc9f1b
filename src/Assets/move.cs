using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
/// <summary>
/// 动画播放
/// </summary>
public class move : MonoBehaviour
{
    public static move _instance;
    public GameObject[] ThePos;
    public GameObject taget;
    Vector3[] ThePosVector = new Vector3[48];
    public int FlishTime = 100;
    [HideInInspector]
    public bool IsStop;
    [HideInInspector]
    public bool IsSpwan;
    private int a;
    private int a1;
    private int b;
    private int b1;
    private int c;
    private int d;
    private int di;
    private int e;
    private int f;
    private int y;
    public Tween tween;
    public Tween tween1;
    private void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    void Start()
    {
        int aaa = PlayerPrefs.GetInt("Key_TheMusicID");
        if (aaa == 4 || aaa == 10 || aaa == 12 || aaa == 18 || aaa == 23 || aaa == 25)
        {
            PlayingMusicPlay._instance.speedType = SpeedType.speed15;
        }
        else if (aaa == 2 || aaa == 5 || aaa == 7 || aaa == 11 || aaa == 14 || aaa == 17 || aaa == 21 || aaa == 24 || aaa == 26 || aaa == 27 || aaa == 28)
        {
            PlayingMusicPlay._instance.speedType = SpeedType.speed12;
        }
        else
        {
            PlayingMusicPlay._instance.speedType = SpeedType.speed10;
        }
        for (var i = 0; i < ThePos.Length - 1; i++)
        {
            if (this.gameObject.name == "Main Camera")
            {
                ThePosVector[i] = new Vector3(ThePos[i + 1].transform.position.x, ThePos[i + 1].transform.position.y + 5, ThePos[i + 1].transform.position.z);
            }
            else if (this.gameObject.name == "GameObject")
            {
                ThePosVector[i] = new Vector3(ThePos[i + 1].transform.position.x, ThePos[i + 1].transform.position.y, ThePos[i + 1].transform.position.z);
            }
            else if (this.gameObject.name == "Camera")
            {
                ThePosVector[i] = new Vector3(ThePos[i + 1].transform.position.x, ThePos[i + 1].transform.position.y, ThePos[i + 1].transform.position.z);
            }
            else if (this.gameObject.name == "SwpanNote")
            {
                ThePosVector[i] = new Vector3(ThePos[i + 1].transform.position.x, ThePos[i + 1].transform.position.y, ThePos[i + 1].transform.position.z);
            }
            else
            {
                ThePosVector[i] = new Vector3(ThePos[i + 1].transform.position.x, ThePos[i + 1].transform.position.y, ThePos[i + 1].transform.position.z);
            }
        }
        StartCoroutine("CameraRotate");
        StartCoroutine("SpwanNote");//生成方块
        Invoke("SwpanEnemy", 2);
    }

    void SwpanEnemy()
    {
        IsSpwan = true;
    }

    // Update is called once per frame
    void Update()
    {
        GameStop();
        if (PlayerMove._instance.IsOverMove)
        {
            if (this.gameObject.name == "GameObject")
            {
                tween.Pause();
                tween1.Pause();
            }
            if (this.gameObject.name == "Main Camera")
            {
                tween.Pause();
                tween1.Pause();
            }
            if (this.gameObject.name == "SwpanNote")
            {
                tween.Pause();
                tween1.Pause();
            }
        }
    }


    void GameStop()
    {
        if (PlayerMove._instance.IsBegin)
        {
            a++;
            a1 = 0;
            if (a == 1)
            {
                tween.Play();
                tween1.Play();
            }
        }
        else
        {
            a = 0;
        }
        if (TheScoreHp._instance.IsGameOver)
        {
            b++;
            b1 = 0;
            if (b == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            b = 0;
        }

        if (TheScoreHp._instance.IsToOvers)
        {
            y++;
            if (y == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            y = 0;
        }
        if (TheScoreHp._instance.IsResPlayer)
        {
            c++;
            if (c == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        if (StopGame._instance.IstheStopGame)
        {
            d++;
            if (d == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            d = 0;
        }
        if (StopGame._instance.IsStart && PlayerMove._instance.IsBegin)
        {
            e++;
            if (e == 1)
            {
                tween.Play();
                tween1.Play();
            }
        }
        else
        {
            e = 0;
        }
        if (TheScoreHp._instance.IsDeathToRes)
        {
            f++;
            if (f == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            f = 0;
        }

    }
    IEnumerator CameraRotate()
    {
        //角色
        if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
        {
            if (this.gameObject.name == "GameObject")
            {
                tween = transform.DOPath(ThePosVector, 300, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            yield return new WaitForSeconds(0.1f);
            //摄像机
            if (this.gameObject.name == "Main Camera")
            {
                tween1 = transform.DOPath(ThePosVector, 300, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
        }
        else if (PlayingMusicPlay._instance.speedType == SpeedType.speed12)
        {
            if (this.gameObject.name == "GameObject")
            {
                tween = transform.DOPath(ThePosVector, 250, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            yield return new WaitForSeconds(0.1f);
            //摄像机
            if (this.gameObject.name == "Main Camera")
            {
                tween1 = transform.DOPath(ThePosVector, 250, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
        }
        else if (PlayingMusicPlay._instance.speedType == SpeedType.speed15)
        {
            if (this.gameObject.name == "GameObject")
            {
                tween = transform.DOPath(ThePosVector, 200, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            yield return new WaitForSeconds(0.1f);
            //摄像机
            if (this.gameObject.name == "Main Camera")
            {
                tween1 = transform.DOPath(ThePosVector, 200, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
        }
        yield return new WaitForSeconds(1.55f);
        tween.Pause();
        tween1.Pause();
    }

    IEnumerator SpwanNote()
    {
        if (this.gameObject.name == "SwpanNote")
        {
            if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
            {
                transform.DOPath(ThePosVector, 300, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            else if (PlayingMusicPlay._instance.speedType == SpeedType.speed12)
            {
                transform.DOPath(ThePosVector, 250, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            else if (PlayingMusicPlay._instance.speedType == SpeedType.speed15)
            {
                transform.DOPath(ThePosVector, 200, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            yield return new WaitForSeconds(1f);
        }
    }
    public void MoveToEnd()
    {
        tween.Play();
        tween1.Play();
    }
    public void MovePuase()
    {
        tween.Pause();
        tween1.Pause();
    }

}
