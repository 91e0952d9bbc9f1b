/*
 * Runs the pause menu: pausing, resuming, restarting and returning to song selection. Update grows
 * three cooldowns that stop at 2, 3 and 1 seconds. Pause, pause animation and resume act only when
 * their cooldown sits exactly at its cap, then reset it. StopTheGame animates the panels in
 * through StopGameAni, and BeginTheGame animates them out through LeaveStop and restarts play.
 * ResetGame and SelectMusic zero the score singletons before handing off to GamesDestory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class StopGame : MonoBehaviour
{
    public GameObject[] StopObj;
    private float theSpeed;
    private int gameStag;
    public GameObject TopToStart;
    public Animator[] anim;
    public static StopGame _instance;
    private float times;
    public Button[] StopButtons;
    public Text[] texs;
    public GameObject Erroetatel;
    public Text erroeTex;
    private int langeuagenum;
    private float resumeCooldown=0, pauseCooldown=0, pauseAnimCooldown=0;
    public bool IstheStopGame;
    public bool IsStart=false;
    /// <summary>
    /// Unity生命周期
    /// 初始化
    /// </summary>
    void Start()
    {
        // Assigned in Start, so _instance is null until this object's Start has run.
        _instance = this;
        //看看当前语言设置
        ChangeLanguage();
    }
    void ChangeLanguage()
    {
        // 0 selects English labels and 1 Chinese; any other value leaves the texts as they are.
        // texs needs at least three entries.
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        if (langeuagenum == 0)
        {
            texs[0].text = "Resume";
            texs[1].text = "Restart";
            texs[2].text = "Home";
            for (int i = 0; i < texs.Length; i++)
            {
                texs[i].fontSize = 50;
            }
        }
        else if (langeuagenum == 1)
        {
            texs[0].text = "继续";
            texs[1].text = "重新开始";
            texs[2].text = "返回主页";
            for (int i = 0; i < texs.Length; i++)
            {
                texs[i].fontSize = 50;
            }
        }
    }
    void Update()
    {
        resumeCooldown += Time.deltaTime;
        pauseAnimCooldown += Time.deltaTime;
        pauseCooldown += Time.deltaTime;
        if (resumeCooldown >= 2)
        {
            resumeCooldown = 2;
        }
        if (pauseCooldown>= 3)
        {
            pauseCooldown= 3;
        }
        if (pauseAnimCooldown >= 1)
        {
            pauseAnimCooldown = 1;
        }
        times+= Time.unscaledDeltaTime;
    }
    public void StopTheGame()
    {
        // Pausing keeps timeScale at 1, and play stops through PlayerMove's flags instead.
        // BackAudio runs on every press, even when the cooldown blocks the rest.
        Time.timeScale = 1;
        SpwanEnemy._instance.BackAudio();
        if (pauseCooldown == 3)
        {
            PlayerMove._instance.Isstop = true;
            IstheStopGame = true;
            if (!PlayerMove._instance.IsBegin)
            {
                // 0 records a pause taken before play began; BeginTheGame then shows the start
                // prompt again.
                gameStag = 0;
            }
            else
            {
                gameStag = 1;
            }
            if (TopToStart != null)
            {
                TopToStart.SetActive(false);
            }
            StartCoroutine(StopGameAni());
            pauseCooldown = 0;
        }
    }
    IEnumerator StopGameAni()
    {
        // Also gated on its own one-second cooldown. If that is not at its cap, the menu is not
        // shown even though the game is already flagged as stopped.
        if (pauseAnimCooldown == 1)
        {
            PlayerMove._instance.IsRoation = false;
            PlayerMove._instance.Playereffects.SetActive(false);
            PlayerMove._instance.IsBegin = false;
            pauseAnimCooldown = 0;
            IsStart = false;
            // Buttons stay disabled while the panels slide in: panel 0 first, then 0.4 s later the
            // rest, 0.15 s apart. StopObj must be at least as long as anim.
            for (int j = 0; j < StopButtons.Length; j++)
            {
                StopButtons[j].enabled = false;
            }
            StopObj[0].SetActive(true);
            anim[0].SetBool("Show", true);
            yield return new WaitForSeconds(0.4f);
            for (int i = 1; i < anim.Length; i++)
            {    
                StopObj[i].SetActive(true);
                anim[i].SetBool("Show", true);
                yield return new WaitForSeconds(0.15f);
            }
            yield return new WaitForSeconds(0.15f);
            for (int i = 0; i < StopButtons.Length; i++)
            {
                StopButtons[i].enabled = true;
            }
        }
    }
    /// <summary>
    /// Reverses the show: panels 1 onward hide 0.1 s apart, panel 0 hides last, then every panel is
    /// switched off. Buttons are left disabled until StopGameAni turns them back on at the next
    /// pause.
    /// </summary>
    IEnumerator LeaveStop()
    {
        for (int i = 0; i < StopButtons.Length; i++)
        {
            StopButtons[i].enabled = false;
        }
        for (int i = 1; i < anim.Length; i++)
        {
            anim[i].SetBool("Hide", true);
            anim[i].SetBool("Show", false);
            yield return new WaitForSeconds(0.1f);
        }

        yield return new WaitForSeconds(0.1f);
        anim[0].SetBool("Show", false);
        anim[0].SetBool("Hide", true);
        yield return new WaitForSeconds(0.15f);

        for (int i = 0; i < anim.Length; i++)
        {
            StopObj[i].SetActive(false);
        }
        for (int i = 0; i < StopButtons.Length; i++)
        {
            StopButtons[i].enabled = false;
        }
        yield return new WaitForSeconds(0.1f);

        if (PlayerMove._instance.gameObject.transform.localPosition.x != 0)//判断如果在局中
        {
            PlayerMove._instance.IsBegin = true;
            PlayerMove._instance.IsRoation = true;
            PlayerMove._instance.Playereffects.SetActive(true);
            IstheStopGame = false;
            IsStart = true;
            // Music restarts only if the one-second gate in XHJSPlayMusics is open at this moment.
            PlayingMusicPlay._instance.XHJSPlayMusics();
            // speed10 and speed15 both set timeScale to 1; speed12 leaves it as it was.
            if (PlayingMusicPlay._instance.speedType == SpeedType.speed10)
            {
                Time.timeScale = 1;
            }
            else if (PlayingMusicPlay._instance.speedType == SpeedType.speed15)
            {
                Time.timeScale = 1;
            }
        }
        else
        {
            IstheStopGame = false;
            IsStart = true;
        }
    }
    public void BeginTheGame()
    {
        SpwanEnemy._instance.BackAudio();
        // Acts only when the two-second cooldown is at its cap, so a second tap within 2 s does
        // nothing beyond BackAudio.
        if (resumeCooldown == 2)
        {
            resumeCooldown = 0;
            // A pause taken before play began resets beginNum and shows the start prompt.
            if (gameStag == 0)
            {
                PlayerMove._instance.beginNum = 0;
                if (TopToStart != null)
                {
                    TopToStart.SetActive(true);
                }
            }
            StartCoroutine(LeaveStop());
            PlayerMove._instance.Isstop = false;
        }
    }
    public void ResetGame()
    {
        // Restarting needs a positive Key_tili value in PlayerPrefs; otherwise only the message
        // appears.
        if (PlayerPrefs.GetInt("Key_tili")>0)
        {
            // Reports the level as failed to Umeng analytics, then zeroes the miss, good, perfect
            // and score counters before GamesDestory loads away.
            Umeng.GA.FailLevel("Level Play");
            SpwanEnemy._instance.BackAudio();
            MissControl._instance.MissNum = 0;
            MissControl._instance.GoodNum = 0;
            MissControl._instance.PrefectNum = 0;
            ScoreNum.Scorenum = 0;
            TheScoreHp._instance.ResGame();
            TheScoreRun._instance.ToZero();
            GamesDestory._instance.DesthisgotoLoading();
        }else
        {
            Notili();//体力不足的提示
        }
    }
    void Notili()
    {
        int langeuagenum = PlayerPrefs.GetInt("Key_Language");
        Erroetatel.SetActive(true);
        if (langeuagenum == 0)
        {
            erroeTex.text = "Lack of physical strength！";
        }
        else
        {
            erroeTex.text = "体力不足！";
        }
        // Invoke calls Hideerroe by name 3 seconds later to hide the message.
        Invoke("Hideerroe", 3);
    }
    void Hideerroe()
    {
        Erroetatel.SetActive(false);
    }
  
    /// <summary>
    /// Same counter reset as ResetGame but with no Key_tili check, then GamesDestory goes to the
    /// setting screen.
    /// </summary>
    public void SelectMusic()
    {
        SpwanEnemy._instance.BackAudio();
        MissControl._instance.MissNum = 0;
        MissControl._instance.GoodNum = 0;
        MissControl._instance.PrefectNum = 0;
        ScoreNum.Scorenum = 0;
        TheScoreHp._instance.ResGame();
        TheScoreRun._instance.ToZero();
        GamesDestory._instance.DesthisgotoSetting();
    }
    public void PlayVoideo()
    {
        Debug.Log("PlayVideo,播放广告");
    }

}
