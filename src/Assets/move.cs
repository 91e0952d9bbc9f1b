/*
 * Moves several scene objects along one shared waypoint path using DOTween. Each object is told
 * apart only by its GameObject name. Start picks a speed class from the saved music id, which sets
 * the path duration to 300, 250 or 200 seconds. It then builds waypoints from ThePos and starts
 * the path tweens. "GameObject" keeps its tween in tween, "Main Camera" keeps its tween in tween1,
 * and "SwpanNote" keeps none. CameraRotate pauses both tweens shortly after they start. From then
 * on, GameStop in Update plays or pauses them on the first frame that each game-state flag from
 * PlayerMove, TheScoreHp or StopGame turns true.
 */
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
    /// <summary>
    /// Set in Awake; if several move components exist, the last one to wake is the one reached
    /// here.
    /// </summary>
    public static move _instance;
    public GameObject[] ThePos;
    public GameObject taget;
    Vector3[] ThePosVector = new Vector3[48];
    public int FlishTime = 100;
    [HideInInspector]
    public bool IsStop;
    [HideInInspector]
    public bool IsSpwan;
    /// <summary>
    /// Each *Frames counter counts consecutive frames its flag has been true, and GameStop acts
    /// only when the counter equals 1.
    /// </summary>
    private int beginFrames;
    private int a1;
    private int gameOverFrames;
    private int b1;
    private int resPlayerFrames;
    private int stopFrames;
    private int di;
    private int startFrames;
    private int deathFrames;
    private int toOverFrames;
    /// <summary>
    /// Only CameraRotate assigns these, each on just one named object, so the other field stays
    /// unassigned on that object.
    /// </summary>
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
        int musicId = PlayerPrefs.GetInt("Key_TheMusicID");
        // For example, id 5 gives speed12 and a 250-second path, and id 3 falls through to speed10
        // and 300 seconds.
        if (musicId == 4 || musicId == 10 || musicId == 12 || musicId == 18 || musicId == 23 || musicId == 25)
        {
            PlayingMusicPlay._instance.speedType = SpeedType.speed15;
        }
        else if (musicId == 2 || musicId == 5 || musicId == 7 || musicId == 11 || musicId == 14 || musicId == 17 || musicId == 21 || musicId == 24 || musicId == 26 || musicId == 27 || musicId == 28)
        {
            PlayingMusicPlay._instance.speedType = SpeedType.speed12;
        }
        else
        {
            PlayingMusicPlay._instance.speedType = SpeedType.speed10;
        }
        // Slot i takes ThePos[i + 1], so ThePos[0] is never a waypoint, and ThePos may hold at
        // most 49 objects for the 48 slots.
        for (var i = 0; i < ThePos.Length - 1; i++)
        {
            if (this.gameObject.name == "Main Camera")
            {
                // The main camera follows the same path lifted 5 units up; all other names use the
                // positions unchanged.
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
        // Both coroutines start on every move object, but each one acts only on the names it
        // checks.
        StartCoroutine("CameraRotate");
        StartCoroutine("SpwanNote");//生成方块
        // IsSpwan becomes true two seconds after Start.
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
        // Unlike GameStop, this pauses on every frame that IsOverMove holds, and only for the
        // three names listed.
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
        // For example, if IsBegin is true from frame 100 to frame 105, beginFrames runs from 1 to
        // 6 and Play is called only at frame 100.
        if (PlayerMove._instance.IsBegin)
        {
            beginFrames++;
            a1 = 0;
            if (beginFrames == 1)
            {
                tween.Play();
                tween1.Play();
            }
        }
        else
        {
            beginFrames = 0;
        }
        // Checks run in this order, so if several flags rise in the same frame, the last Play or
        // Pause reached decides the state.
        if (TheScoreHp._instance.IsGameOver)
        {
            gameOverFrames++;
            b1 = 0;
            if (gameOverFrames == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            gameOverFrames = 0;
        }

        if (TheScoreHp._instance.IsToOvers)
        {
            toOverFrames++;
            if (toOverFrames == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            toOverFrames = 0;
        }
        // This counter has no reset branch, so this pause fires only the first time IsResPlayer is
        // seen true during this component's life.
        if (TheScoreHp._instance.IsResPlayer)
        {
            resPlayerFrames++;
            if (resPlayerFrames == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        if (StopGame._instance.IstheStopGame)
        {
            stopFrames++;
            if (stopFrames == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            stopFrames = 0;
        }
        // Resumes only on the first frame that both StopGame.IsStart and IsBegin hold together.
        if (StopGame._instance.IsStart && PlayerMove._instance.IsBegin)
        {
            startFrames++;
            if (startFrames == 1)
            {
                tween.Play();
                tween1.Play();
            }
        }
        else
        {
            startFrames = 0;
        }
        if (TheScoreHp._instance.IsDeathToRes)
        {
            deathFrames++;
            if (deathFrames == 1)
            {
                tween.Pause();
                tween1.Pause();
            }
        }
        else
        {
            deathFrames = 0;
        }

    }
    /// <summary>
    /// The player path starts at once and the camera path 0.1 s later, both with linear easing over
    /// the duration for the speed class.
    /// </summary>
    IEnumerator CameraRotate()
    {
        //角色
        if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
        {
            if (this.gameObject.name == "GameObject")
            {
                tween = transform.DOPath(ThePosVector, 300, PathType.CatmullRom, PathMode.Full3D, 10).SetLookAt(-1).SetEase(Ease.Linear);
            }
            // This wait runs on every object, whether or not a tween was created.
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
        // Pauses 1.65 s after the coroutine began, by which point the camera's path has run for
        // 1.55 s; GameStop resumes it later.
        yield return new WaitForSeconds(1.55f);
        tween.Pause();
        tween1.Pause();
    }

    /// <summary>
    /// The spawner follows the same path and duration, but its tween is not kept in tween or
    /// tween1.
    /// </summary>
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
    /// <summary>
    /// Resumes both path tweens from where they were paused.
    /// </summary>
    public void MoveToEnd()
    {
        tween.Play();
        tween1.Play();
    }
    /// <summary>
    /// Pauses both path tweens.
    /// </summary>
    public void MovePuase()
    {
        tween.Pause();
        tween1.Pause();
    }

}
