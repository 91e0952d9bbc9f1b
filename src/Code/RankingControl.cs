/*
 * Drives the ranking screen through a static instance that other scripts call. InstRangking sets
 * the labels for the chosen language and reads Key_ShowAllRank: 0 builds a per-song ranking
 * through GetMusicNameAndMusicId, and 1 builds the overall ranking. The world and friends tab
 * handlers call InstRangking, clear panels with DesALLRankobj, then rebuild with their own rank
 * type and GetandPostHttps requests. SwpanRanking lays out one row per GetandPostHttps.RankRank
 * entry. ResRankings polls for an existing panel and rebuilds it once a user id is known.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class RankingControl : MonoBehaviour
{
    public static RankingControl _instance;

    public Button[] Ranktype;
    public GameObject[] ButtonColor;

    private string MusicPlayStrx;
    private int MusicId;
    public Text MusicText;
    public GameObject PrefabListobj;
    public GameObject SpwanPos;

    /// <summary>
    /// Rewritten by InstRangking, InputWorldBut and InputFriendsBut; GetMusicNameAndMusicId only
    /// acts when it holds one of the two per-song values.
    /// </summary>
    public RankType ranktype = RankType.AllFriendsRanks;

    public Text[] texts;

    public Sprite[] ShowAndHideSprite;

    /// <summary>
    /// Copy of Key_ShowAllRank taken at each InstRangking call, 0 for per-song and 1 for overall;
    /// because that call resets the pref after reading 1, a later call reads 0 unless the pref is
    /// set again.
    /// </summary>
    private int ranknum;

    private int language;

    public GameObject RankingPlane;

    public GameObject RankingPre;

    public GameObject Loagin;

    public GameObject OtherItems;

    public GameObject Loadingas;

    public GameObject Loginfacebook;

    public bool IsResRank;

    /// <summary>
    /// Latest RankingPlane clone; each build overwrites this reference without destroying the old
    /// clone, so earlier clones are reachable only through the name search in DesRankPlane.
    /// </summary>
    GameObject ranks;
    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
    }

    /// <summary>
    /// Each call enables the Facebook login prompt and refreshes the labels. The per-song branch
    /// sets NoteFriendsRanks first because GetMusicNameAndMusicId skips its work for other rank
    /// types, while the overall branch builds the panel itself.
    /// </summary>
    public void InstRangking()
    {
        Loginfacebook.SetActive(true);

        language = PlayerPrefs.GetInt("Key_Language");
        ranknum = PlayerPrefs.GetInt("Key_ShowAllRank");
        if (ranknum == 0)
        {
            ranktype = RankType.NoteFriendsRanks;
            GetMusicNameAndMusicId();
        }
        else if (ranknum == 1)
        {
            // Clearing the flag makes the next InstRangking choose the per-song branch unless
            // RankingList.ShowAllScoreRanking sets it to 1 again.
            PlayerPrefs.SetInt("Key_ShowAllRank", 0);
            ranktype = RankType.AllFriendsRanks;
            if (language == 0)
            {
                MusicText.text = "Overall ranking";
            }
            else
            {
                MusicText.text = "总分排行榜";
            }

            // The clone is parented to RankingPre, then given local position (-0.215, 650, 0) and
            // unit scale; every panel build in this class repeats these four steps.
            ranks = Instantiate(RankingPlane, RankingPre.transform.position, Quaternion.identity);

            ranks.transform.SetParent(RankingPre.transform);

            ranks.transform.localPosition = new Vector3(-0.215f, 650f, 0);

            ranks.transform.localScale = new Vector3(1f, 1f, 1f);

            Loadingas.SetActive(true);
        }
        if (language == 0)
        {
            texts[0].text = "World";
            texts[1].text = "Friends";
            texts[2].text = "Score ranking";
            texts[3].text = "Login facebook to view friends ranking";
            texts[4].text = "Login to upload score";
        }
        else if (language == 1)
        {
            texts[0].text = "全球";
            texts[1].text = "好友";
            texts[2].text = "分数排行";
            texts[3].text = "登录Facebook查看好友排行";
            texts[4].text = "登录上传分数";
        }
    }

    //获取单曲名称和id
    void GetMusicNameAndMusicId()
    {
        if (ranktype == RankType.NoteFriendsRanks || ranktype == RankType.NoteWorldRanks)
        {
            //获取当前游戏哪一首歌id
            GetandPostHttps._instance.GetMusicRank();

            //获取当前游戏歌曲的名称
            MusicPlayStrx = PlayerPrefs.GetString("Key_MusicPlayStr");
            // Each Replace removes every match anywhere in the string, then underscores become
            // spaces; for example 1_Song_Name_2 loses 1_ and _2 and shows as Song Name.
            MusicPlayStrx = MusicPlayStrx.Replace("0_", string.Empty);
            MusicPlayStrx = MusicPlayStrx.Replace("1_", string.Empty);
            MusicPlayStrx = MusicPlayStrx.Replace("_1", string.Empty);
            MusicPlayStrx = MusicPlayStrx.Replace("_0", string.Empty);
            MusicPlayStrx = MusicPlayStrx.Replace("_2", string.Empty);
            MusicPlayStrx = MusicPlayStrx.Replace("_3", string.Empty);
            MusicPlayStrx = MusicPlayStrx.Replace("_", " ");

            if (MusicPlayStrx == "We Wish You A Merry Christmas" || MusicPlayStrx == "We_Wish_You_A_Merry_Christmas" || MusicPlayStrx == "1_We_Wish_You_A_Merry_Christmas_1" || MusicPlayStrx == "We_Wish_You_A_Merry_Christmas_1" || MusicPlayStrx == "1_We_Wish_You_A_Merry_Christmas")
            {
                MusicPlayStrx = "Wish You A Merry Christmas";
            }
            MusicId = PlayerPrefs.GetInt("Key_TheMusicID");
            MusicText.text = MusicPlayStrx;

            // An empty Key_UserFbname counts as not logged in, so the per-song request goes out
            // under GUEST_USER_ID instead of JsonDate's user id.
            string user = PlayerPrefs.GetString("Key_UserFbname");
            if (user != string.Empty)
            {
                //向URL发送Json数据
                GetandPostHttps._instance.GetImplementationNotes(JsonDate._instance.user_id, MusicId.ToString(), "0", "100", "0");
            }
            else
            {
                //向URL发送Json数据
                GetandPostHttps._instance.GetImplementationNotes("GUEST_USER_ID", MusicId.ToString(), "0", "100", "0");
            }
            ranks = Instantiate(RankingPlane, RankingPre.transform.position, Quaternion.identity);

            ranks.transform.SetParent(RankingPre.transform);

            ranks.transform.localPosition = new Vector3(-0.215f, 650f, 0);

            ranks.transform.localScale = new Vector3(1f, 1f, 1f);

            Loadingas.SetActive(true);
        }
    }

    /// <summary>
    /// Requests the friends ranking (last argument 1, where the world version sends 0) only when
    /// Key_UserFbname is set; any exception from the request is caught and logged.
    /// </summary>
    public void ShowFriendsRanging()
    {
        try
        {
            string user = PlayerPrefs.GetString("Key_UserFbname");
            if (user != string.Empty)
            {
                GetandPostHttps._instance.GetRank(JsonDate._instance.user_id, "0", "100", "1");
            }
            else
            {
                Debug.Log("Json路径错误/还未登录");
            }
        }
        catch
        {
            Debug.Log("获取排行失败");
        }
        ButtonColor[0].GetComponent<Image>().color = new Color(255, 255, 255, 1);
        ButtonColor[1].GetComponent<Image>().color = new Color(255, 255, 255, 0);
    }

    public void ShowWorldRanking()
    {
        try
        {
            string user = PlayerPrefs.GetString("Key_UserFbname");
            if (user != string.Empty)
            {
                GetandPostHttps._instance.GetRank(JsonDate._instance.user_id, "0", "100", "0");
            }
            else
            {
                Debug.Log("Json路径错误/还未登录");
            }
        }
        catch
        {
            Debug.Log("获取排行失败");
        }

        ButtonColor[0].GetComponent<Image>().color = new Color(255, 255, 255, 0);
        ButtonColor[1].GetComponent<Image>().color = new Color(255, 255, 255, 1);
    }
    /// <summary>
    /// Coroutine that acts only in per-song mode: for each RankRank entry it calls
    /// ShowRankInfo.ShowRanking with the index, spawns a row under SpwanPos, waits 0.1 seconds and
    /// calls ShowRanking again. In overall mode it only logs the AllRankRank count.
    /// </summary>
    public IEnumerator SwpanRanking()
    {
        if (ranknum == 0)
        {
            Debug.Log("单曲排行人数：" + GetandPostHttps.RankRank.Count);
            for (int i = 0; i < GetandPostHttps.RankRank.Count; i++)
            {
                // Any exception from this first ShowRanking call is swallowed, so a failure there
                // does not stop the row for that index from being spawned.
                try
                {
                    ShowRankInfo._instance.ShowRanking(i);
                }
                catch
                {
                }

                GameObject rankobj;
                rankobj = Instantiate(PrefabListobj, new Vector3(SpwanPos.transform.localPosition.x, SpwanPos.transform.localPosition.y + 200, SpwanPos.transform.localPosition.z), Quaternion.identity);
                rankobj.transform.SetParent(SpwanPos.transform);
                rankobj.transform.DOScale(new Vector3(1, 1, 1), 0.01f);
                rankobj.transform.DOLocalMove(new Vector3(0, 0, 0), 0.01f);
                // Both move tweens run for 0.01 seconds; the y tween spaces rows 110 apart, so
                // index 2 lands at local y -220.
                rankobj.transform.DOLocalMoveY(i * -110, 0.01f);
                yield return new WaitForSeconds(0.1f);
                ShowRankInfo._instance.ShowRanking(i);
            }
        }
        else
        {
            Debug.Log("总分排行人数：" + GetandPostHttps.AllRankRank.Count);
        }

    }

    /// <summary>
    /// Switches to the world tab. InstRangking refreshes the labels and may spawn a panel and send
    /// requests, DesALLRankobj then removes panels, and each branch builds a fresh panel and
    /// requests the song or overall world ranking, as a guest when Key_UserFbname is empty.
    /// </summary>
    public void InputWorldBut()
    {
        ButtonColor[0].GetComponent<Image>().sprite = ShowAndHideSprite[1];
        ButtonColor[1].GetComponent<Image>().sprite = ShowAndHideSprite[0];
        if (ranknum == 0)
        {
            InstRangking();
            DesALLRankobj();
            ranktype = RankType.NoteWorldRanks;
            ranks = Instantiate(RankingPlane, RankingPre.transform.position, Quaternion.identity);
            ranks.transform.SetParent(RankingPre.transform);
            ranks.transform.localPosition = new Vector3(-0.215f, 650f, 0);
            ranks.transform.localScale = new Vector3(1f, 1f, 1f);
            Loagin.SetActive(false);
            Loadingas.SetActive(true);

            //获取当前游戏哪一首歌id
            GetandPostHttps._instance.GetMusicRank();

            MusicId = PlayerPrefs.GetInt("Key_TheMusicID");
            string user = PlayerPrefs.GetString("Key_UserFbname");
            if (user != string.Empty)
            {
                //向URL发送Json数据
                GetandPostHttps._instance.GetImplementationNotes(JsonDate._instance.user_id, MusicId.ToString(), "0", "100", "0");
            }
            else
            {
                //向URL发送Json数据
                GetandPostHttps._instance.GetImplementationNotes("GUEST_USER_ID", MusicId.ToString(), "0", "100", "0");
            }
        }
        else
        {
            InstRangking();
            DesALLRankobj();
            ranktype = RankType.AllWorldRanks;
            ranks = Instantiate(RankingPlane, RankingPre.transform.position, Quaternion.identity);
            ranks.transform.SetParent(RankingPre.transform);
            ranks.transform.localPosition = new Vector3(-0.215f, 650f, 0);
            ranks.transform.localScale = new Vector3(1f, 1f, 1f);
            Loagin.SetActive(false);

            string user = PlayerPrefs.GetString("Key_UserFbname");
            //获取当前游戏哪一首歌id
            GetandPostHttps._instance.GetMusicRank();
            if (user != string.Empty)
            {
                GetandPostHttps._instance.GetAllImplementationNotes(JsonDate._instance.user_id, "0", "100", "0");
            }
            else
            {
                GetandPostHttps._instance.GetAllImplementationNotes("GUEST_USER_ID", "0", "100", "0");
            }
        }
    }

    /// <summary>
    /// Switches to the friends tab after the same InstRangking and DesALLRankobj steps; a panel is
    /// built only when GetandPostHttps reports IsLogin, otherwise any current panel is destroyed
    /// and the Loagin object is shown.
    /// </summary>
    public void InputFriendsBut()
    {
        ButtonColor[0].GetComponent<Image>().sprite = ShowAndHideSprite[0];
        ButtonColor[1].GetComponent<Image>().sprite = ShowAndHideSprite[1];
        if (ranknum == 0)
        {
            InstRangking();
            DesALLRankobj();
            ranktype = RankType.NoteFriendsRanks;

            //获取当前游戏哪一首歌id
            GetandPostHttps._instance.GetMusicRank();

            if (GetandPostHttps._instance.IsLogin)
            {
                MusicId = PlayerPrefs.GetInt("Key_TheMusicID");
                ranks = Instantiate(RankingPlane, RankingPre.transform.position, Quaternion.identity);
                ranks.transform.SetParent(RankingPre.transform);
                ranks.transform.localPosition = new Vector3(-0.215f, 650f, 0);
                ranks.transform.localScale = new Vector3(1f, 1f, 1f);
                Loadingas.SetActive(true);
                Loagin.SetActive(false);
            }
            else
            {
                if (ranks != null)
                {
                    Destroy(ranks);
                }
                Loagin.SetActive(true);
            }
        }
        else
        {
            InstRangking();
            DesALLRankobj();
            ranktype = RankType.AllFriendsRanks;
            GetandPostHttps._instance.GetMusicRank();
            if (GetandPostHttps._instance.IsLogin)
            {
                ranks = Instantiate(RankingPlane, RankingPre.transform.position, Quaternion.identity);
                ranks.transform.SetParent(RankingPre.transform);
                ranks.transform.localPosition = new Vector3(-0.215f, 650f, 0);
                ranks.transform.localScale = new Vector3(1f, 1f, 1f);
                Loagin.SetActive(false);

                Loadingas.SetActive(true);
            }
            else
            {
                if (ranks != null)
                {
                    Destroy(ranks);
                }
                Loagin.SetActive(true);
            }
        }
    }

    public void DesALLRankobj()
    {
        DesRankPlane();
    }

    /// <summary>
    /// Destroys the tracked panel, then up to three objects named RankingPanel(Clone) found in the
    /// scene, so at most three found clones go per call.
    /// </summary>
    public void DesRankPlane()
    {
        if (ranks != null)
        {
            Destroy(ranks);
        }

        for (int i = 0; i < 3; i++)
        {
            GameObject panel = GameObject.Find("RankingPanel(Clone)");

            if (panel != null)
            {
                // DestroyImmediate removes the panel at once, so the next Find returns a different
                // one; a deferred Destroy would leave the same panel to be found again.
                DestroyImmediate(panel);
            }
        }
    }

    /// <summary>
    /// 反复获取Json文件.
    /// </summary>
    public void ResRankings()
    {
        IsResRank = true;
        StartCoroutine(desOldRankSwpanNewRank());
    }

    /// <summary>
    /// Waits 0.35 seconds, then checks up to 30 times, one second apart, for a RankingPanel(Clone).
    /// If one exists and either id is non-empty, it picks a world rank type from MianControl,
    /// removes the panel, calls InstRangking and stops.
    /// </summary>
    IEnumerator desOldRankSwpanNewRank()
    {
        yield return new WaitForSeconds(0.35f);
        for (int i = 0; i < 30; i++)
        {
            GameObject RankPlane = GameObject.Find("RankingPanel(Clone)");
            if (RankPlane != null)
            {
                if (Fackbooks._instance.User_FBId != string.Empty || JsonDate._instance.user_id != string.Empty)
                {
                    if (MianControl.IsMain)
                    {
                        ranktype = RankType.NoteWorldRanks;
                    }
                    else if (MianControl.IsSetting)
                    {
                        ranktype = RankType.AllWorldRanks;
                    }
                    IsResRank = false;
                    // The old panel goes 0.1 seconds later, while InstRangking may build its new
                    // one at once, so both can exist briefly.
                    Destroy(RankPlane, 0.1f);
                    InstRangking();
                    break;
                }
                else
                {
                    // A panel with both ids empty only clears IsResRank and the loop keeps
                    // checking; if no panel is found in any check, IsResRank stays true.
                    IsResRank = false;
                }
            }
            yield return new WaitForSeconds(1f);
        }
        yield return null;
    }
}
