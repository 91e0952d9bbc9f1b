using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// 排行榜
public class RankingPanel : MonoBehaviour, IPointerDownHandler
{
    // 单例
    public static RankingPanel _instance;
    /// <summary>
    /// Filled in Start from the CanvasGroup on this same GameObject.
    /// </summary>
    private CanvasGroup mPanelCanvasGroup;
    /// <summary>
    /// Fetched lazily on the first RankingPanelAnimation call, so the Animator only has to exist
    /// once the panel is first toggled.
    /// </summary>
    private Animator mPanelAni;

    /// <summary>
    /// The two tab images and their labels. RankingClickAni finds all four together the first time
    /// it runs, using the null check on this field as the guard.
    /// </summary>
    private Image mGlobal_Image;
    private Image mFriends_Image;
    private Text mGlobal_text;
    private Text mFriends_text;

    /// <summary>
    /// Crown sprites for ranks 1, 2 and 3. UserInfor indexes them 0 to 2 outside any try block, so
    /// the array needs at least three entries or those rows stop being filled.
    /// </summary>
    public Sprite[] Crown;
    /// <summary>
    /// Read from PlayerPrefs key "Key_TheMusicID" in Start. Onces turns it into a string for the
    /// per-song notes request.
    /// </summary>
    private int MusicId;
    /// <summary>
    /// Fallback avatar. It goes on the player's row when the row does not match the logged-in user,
    /// and on any sprite slot whose download fails or yields no sprite.
    /// </summary>
    public Sprite DefaultAvator;
    /// <summary>
    /// The player's own row, A set. Start finds these by object name (User_NumberA, User_NameA,
    /// User_GradeA, User_ImgeA, User_CowerA) and resets them to "0", "Unknow" and "0000" with the
    /// crown image hidden.
    /// </summary>
    [HideInInspector]
    public Text User_Number;
    [HideInInspector]
    public Text User_Name;
    [HideInInspector]
    public Text User_Grade;
    [HideInInspector]
    public Image Avator;
    [HideInInspector]
    public Image Cower;

    /// <summary>
    /// The player's own row, B set. It is found in Start only in "Play 2", and Update finds it
    /// again each frame once three rows exist. Every B access sits in a try, so in scenes without
    /// these objects the failed lookups are just skipped.
    /// </summary>
    [HideInInspector]
    public Text User_NumberB;
    [HideInInspector]
    public Text User_NameB;
    [HideInInspector]
    public Text User_GradeB;
    [HideInInspector]
    public Image AvatorB;
    [HideInInspector]
    public Image CowerB;

    public Sprite[] Cowers;
    private GameObject Loadingas;
    /// <summary>
    /// Stored Facebook id and name from PlayerPrefs. In Update, a non-empty fbId counts as logged
    /// in for showing the player's row, as does a non-empty server user_id.
    /// </summary>
    private string fbId;
    private string fbName;
    [HideInInspector]
    private Image ScrollViewA;
    /// <summary>
    /// Set in the inspector. Play scenes show it while no ranking data has arrived, or while data
    /// exists but nobody is logged in.
    /// </summary>
    public GameObject NotnetWork;
    private GameObject Loadingscs;
    private GameObject Item_Otheras;
    /// <summary>
    /// In "Setting" this is found under the name "LoginFacebookAAAA" and hidden right away. Update
    /// reveals it once later. In "Play 2" it is set to null.
    /// </summary>
    private GameObject LoginFacebooks;
    /// <summary>
    /// The same PlayerPrefs Facebook id as fbId. It is compared against string.Empty to decide
    /// login state and whether to show the login prompt.
    /// </summary>
    private string User_FBId;

    // 猜的歌曲名称
    private Text MusicName;
    // 猜的歌曲排行
    private Text RankingName;
    // Item物体集合
    private List<GameObject> List_GlobalRanking = new List<GameObject>();
    private List<GameObject> List_FriendRaning = new List<GameObject>();
    /// <summary>
    /// Every list row spawned so far, in spawn order. CreanScoller uses each row's index to
    /// recompute its vertical position.
    /// </summary>
    private List<GameObject> List_Item = new List<GameObject>();

    // 父物体
    private Transform mContent;
    // 父物体rectTransform
    private RectTransform mContent_rectTransform;
    // Item预制体
    private GameObject mItem_one;
    /// <summary>
    /// Both prefab fields are loaded from the same Resources path. mItem_other is the one
    /// instantiated for rows; mItem_one only supplies the row height.
    /// </summary>
    private GameObject mItem_other;
    // 是否创建Item1
    private bool IsCreat_Item_one;
    // 最后一个Item位置
    private Vector3 LastItemPos;
    /// <summary>
    /// The row most recently instantiated by LateShow or Scrollbar_Detection.
    /// </summary>
    private GameObject Pre_item;

    // Item间隔时间感
    private readonly WaitForSeconds Scrollbar_time_Distance = new WaitForSeconds(0.1f);

    // Scrollbar监听
    private Scrollbar RankingPanel_scrollbar_value;
    /// <summary>
    /// Height of one row, taken from the prefab's sizeDelta.y. item_Distance holds that height as a
    /// vector, subtracted to step one row downward.
    /// </summary>
    private float item_height;
    private Vector3 item_Distance;

    private int Ranking_Number;
    /// <summary>
    /// Entry count of whichever rank dictionary is active. Update refreshes it every frame, and it
    /// bounds how many list rows can be spawned.
    /// </summary>
    private int rankCount;
    // 开始生成次数判断
    private int onec;
    private bool IsCreateditem = true;
    /// <summary>
    /// Number of list rows spawned. It also serves as the dictionary key passed to UserInfor, so
    /// the first row reads key 1. Update compares it against 0, 3 and 6 to drive the loading
    /// indicators and the B row.
    /// </summary>
    private int SwpanCount;
    // 计时
    private float timea;
    /// <summary>
    /// Seconds since Start, clamped at 2. It separates the first two seconds of loading display
    /// from the state after them.
    /// </summary>
    private float timeb;

    /// <summary>
    /// Counter that lets the five-second no-data handling run its body only the first time.
    /// </summary>
    private int noNetworkCount;
    private int hh;
    private int hhh;
    private int cc;
    private int dd;
    private int ee;
    private int ff;
    private int noItemFrames;
    /// <summary>
    /// Counter that makes UIGameOver's Loadingacs show only on the first frame after the two-second
    /// mark, while no rows exist.
    /// </summary>
    private int loadingacsCount;
    /// <summary>
    /// Counter that makes the Facebook login prompt appear only once.
    /// </summary>
    private int loginPromptCount;
    /// <summary>
    /// Accumulates time while data and a server user id exist outside Play scenes. After it passes
    /// 2 seconds it is set to -9999 so the hide step does not repeat.
    /// </summary>
    private float loadingTimer;
    private readonly string Eamp_user_str = "asfwegdfgerwfasdfweg";
    /// <summary>
    /// Runs once six or more rows exist, hiding Loadingacs each time it reaches 2 seconds and then
    /// restarting from zero.
    /// </summary>
    private float loadingacsTimer;
    /// <summary>
    /// Counter so an empty own-row entry calls NotNetwork only the first time.
    /// </summary>
    private int myRowNoNetworkCount;
    /// <summary>
    /// Read in Onces. When true, the scroll detection coroutine is stopped after the refresh
    /// requests.
    /// </summary>
    private bool IsConturil;
    /// <summary>
    /// Counts CreanScoller calls. Content resizing begins with the third call.
    /// </summary>
    private int conut;
    /// <summary>
    /// Holds the score string most recently copied into a grade text.
    /// </summary>
    private string Eamp_user_Grade;
    /// <summary>
    /// Counter so an empty list-row entry calls NotNetwork only the first time.
    /// </summary>
    private int itemNoNetworkCount;

    #region MonoBehaviour Methods

    /// <summary>
    /// Runs once. It records login state, caches and resets the own-row widgets for the current
    /// scene, sends the first rank request and schedules list building.
    /// </summary>
    private void Start()
    {
        // Other scripts reach this panel through the static _instance.
        _instance = this;
        System.GC.Collect();
        SwpanCount = 0;

        User_FBId = PlayerPrefs.GetString("Key_UserFbId");
        // Both checks require a stored Facebook id and both set IsLogin to true, so together they
        // set it whenever an id is stored, whatever user_id holds. The try keeps a missing
        // GetandPostHttps instance from aborting Start.
        if (JsonDate._instance.user_id != string.Empty && User_FBId != string.Empty)
        {
            try
            {
                GetandPostHttps._instance.IsLogin = true;
            }
            catch
            {

            }
        }
        if (JsonDate._instance.user_id == string.Empty && User_FBId != string.Empty)
        {
            try
            {
                GetandPostHttps._instance.IsLogin = true;
            }
            catch
            {

            }
        }
        timea = 0;
        // "Play 2" has a second copy of the player's row. It is reset to placeholder text with its
        // crown hidden.
        if (SceneManager.GetActiveScene().name == "Play 2")
        {
            try
            {
                Item_Otheras = GameObject.Find("Item_Otheras");
            }
            catch
            {

            }
            try
            {
                User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                User_NumberB.text = "0";
                User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                User_NameB.text = "Unknow";
                User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                User_GradeB.text = "0000";
                AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                CowerB.enabled = false;
            }
            catch
            {

            }
            // Nulled here because Update's login-prompt branch only runs outside the Play scenes.
            LoginFacebooks = null;
        }
        else if (SceneManager.GetActiveScene().name == "Setting")
        {
            // GameObject.Find only returns active objects, so the prompt has to be active when
            // this runs. It is then hidden until Update decides to show it.
            LoginFacebooks = GameObject.Find("LoginFacebookAAAA");
            if (LoginFacebooks != null)
            {
                LoginFacebooks.SetActive(false);
            }
        }

        fbId = PlayerPrefs.GetString("Key_UserFbId");
        fbName = PlayerPrefs.GetString("Key_UserFbname");
        timea = 0;
        // OtherItems on RankingControl and on UIGameOver are switched on around the A-row lookups
        // below and off again afterwards. GameObject.Find skips inactive objects, so this ordering
        // matters if the widgets sit under those containers. Each call is in a try because only
        // one of the two UIs exists in a given scene.
        try
        {
            RankingControl._instance.OtherItems.SetActive(true);
        }
        catch
        {

        }
        try
        {
            UIGameOver._instance.OtherItems.SetActive(true);
        }
        catch
        {

        }
        // If any lookup in this block fails, the fields after it stay unassigned. Later code then
        // throws where these widgets are used outside a try.
        try
        {
            User_Number = GameObject.Find("User_NumberA").GetComponent<Text>();
            User_Number.text = "0";
            User_Name = GameObject.Find("User_NameA").GetComponent<Text>();
            User_Name.text = "Unknow";
            User_Grade = GameObject.Find("User_GradeA").GetComponent<Text>();
            User_Grade.text = "0000";
            Avator = GameObject.Find("User_ImgeA").GetComponent<Image>();
            Cower = GameObject.Find("User_CowerA").GetComponent<Image>();
            Cower.enabled = false;
        }
        catch
        {

        }
        try
        {
            RankingControl._instance.OtherItems.SetActive(false);
        }
        catch
        {

        }
        try
        {
            try
            {
                UIGameOver._instance.OtherItems.SetActive(false);
            }
            catch
            {

            }
        }
        catch
        {

        }

        // Read before the request so Onces later sends the current song id.
        MusicId = PlayerPrefs.GetInt("Key_TheMusicID");
        // First rank request. RankingList_UI sends it again half a second later, before the rows
        // are built.
        GetandPostHttps._instance.GetMusicRank();

        mPanelCanvasGroup = GetComponent<CanvasGroup>();

        // Invoke resolves the method by its string name at runtime, so renaming RankingList_UI
        // silently stops the list from ever being built.
        Invoke("RankingList_UI", 0.5f);
    }


    public void Close()
    {
    }

    /// <summary>
    /// Toggles the panel's Animator between the RankingOpen and RankingClose states. The two bools
    /// are always set as opposites. Closing also schedules Close 0.2 seconds later.
    /// </summary>
    public void RankingPanelAnimation()
    {
        if (mPanelAni == null)
        {
            mPanelAni = transform.GetComponent<Animator>();
        }
        if (!mPanelAni.GetBool("RankingOpen"))
        {
            mPanelAni.SetBool("RankingOpen", true);
            mPanelAni.SetBool("RankingClose", false);

        }
        else
        {
            mPanelAni.SetBool("RankingOpen", false);
            mPanelAni.SetBool("RankingClose", true);
            Invoke("Close", 0.2f);
        }

    }

    /// <summary>
    /// Finds the song name text and its child ranking text on the first call. Later calls do
    /// nothing because both are guarded by the MusicName null check.
    /// </summary>
    public void SetPanelInfo()
    {
        if (MusicName == null)
        {
            MusicName = transform.Find("ShowPanel/MusicName").GetComponent<Text>();
            RankingName = transform.Find("ShowPanel/MusicName/RankingName").GetComponent<Text>();
        }
    }

    /// <summary>
    /// Handler for the global tab. It only restyles the tabs through RankingClickAni.
    /// </summary>
    public void GlobalRanking()
    {
        Debug.Log("全球排行");
        RankingClickAni(true);

    }

    /// <summary>
    /// Handler for the friends tab. It only restyles the tabs through RankingClickAni.
    /// </summary>
    public void FriendRanking()
    {
        Debug.Log("好友排行");
        RankingClickAni(false);
    }

    /// <summary>
    /// The selected tab gets a white background with black text and a non-interactable button, so
    /// clicking it again does nothing. The other tab gets the inverse colours and an interactable
    /// button.
    /// </summary>
    private void RankingClickAni(bool global)
    {
        if (mGlobal_Image == null)
        {
            mGlobal_Image = transform.Find("ShowPanel/Global").GetComponent<Image>();
            mFriends_Image = transform.Find("ShowPanel/Friends").GetComponent<Image>();
            mGlobal_text = mGlobal_Image.transform.Find("Text").GetComponent<Text>();
            mFriends_text = mFriends_Image.transform.Find("Text").GetComponent<Text>();
        }
        if (global)
        {
            mGlobal_Image.color = Color.white;
            mGlobal_text.color = Color.black;

            mFriends_Image.color = Color.black;
            mFriends_text.color = Color.white;

            mGlobal_Image.transform.Find("Btn").GetComponent<Button>().interactable = false;
            mFriends_Image.transform.Find("Btn").GetComponent<Button>().interactable = true;
        }
        else
        {
            mGlobal_Image.color = Color.black;
            mGlobal_text.color = Color.white;

            mFriends_Image.color = Color.white;
            mFriends_text.color = Color.black;

            mGlobal_Image.transform.Find("Btn").GetComponent<Button>().interactable = true;
            mFriends_Image.transform.Find("Btn").GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Per-frame state machine. It picks rankCount for the scene, then drives the loading
    /// indicators from timeb and SwpanCount, fires a one-time no-data notice after five seconds,
    /// and toggles no-network, own-row and login widgets. The final block re-enables the B row once
    /// three rows exist.
    /// </summary>
    private void Update()
    {
        // Play scenes always count the per-song RankRank dictionary. Elsewhere the count follows
        // RankingControl's ranktype, and a ranktype outside the five listed values leaves
        // rankCount unchanged.
        if (SceneManager.GetActiveScene().name == "Play"
            || SceneManager.GetActiveScene().name == "Play 2")
        {
            rankCount = GetandPostHttps.RankRank.Count;
        }
        else
        {
            // RankingControl._instance is read here without a try, so outside the Play scenes a
            // RankingControl must exist.
            if ((RankingControl._instance.ranktype == RankType.NoteFriendsRanks || RankingControl._instance.ranktype == RankType.none || RankingControl._instance.ranktype == RankType.NoteWorldRanks))
            {
                rankCount = GetandPostHttps.RankRank.Count;
            }
            else if (RankingControl._instance.ranktype == RankType.AllFriendsRanks || RankingControl._instance.ranktype == RankType.AllWorldRanks)
            {
                rankCount = GetandPostHttps.AllRankRank.Count;
            }
        }
        timea += Time.deltaTime;
        timeb += Time.deltaTime;
        // Clamping to exactly 2 makes the equality test below reliable. From the first frame timeb
        // reaches 2, it stays true every frame, and the "under 2" block never runs again.
        if (timeb >= 2f)
        {
            timeb = 2f;
        }
        // During the first two seconds: in Play scenes Loadingas shows only while no rows exist;
        // elsewhere it shows until more than three rows exist.
        if (timeb < 2f)
        {
            if (SceneManager.GetActiveScene().name == "Play" ||
                SceneManager.GetActiveScene().name == "Play 2")
            {
                if (SwpanCount == 0)
                {
                    try
                    {
                        UIGameOver._instance.Loadingas.SetActive(true);
                    }
                    catch
                    {

                    }
                }
                else
                {
                    try
                    {
                        UIGameOver._instance.Loadingas.SetActive(false);
                    }
                    catch
                    {

                    }
                }
                if (SwpanCount == 0)
                {
                    try
                    {
                        noItemFrames++;
                    }
                    catch
                    {

                    }
                }

            }
            else
            {
                if (SwpanCount <= 3)
                {
                    RankingControl._instance.Loadingas.SetActive(true);
                }
                else
                {
                    RankingControl._instance.Loadingas.SetActive(false);
                }
            }
        }
        // From the two-second mark onward, this block runs every frame.
        if (timeb == 2f)
        {
            if (SceneManager.GetActiveScene().name == "Play" ||
                SceneManager.GetActiveScene().name == "Play 2")
            {
                if (SwpanCount == 0)
                {
                    try
                    {
                        UIGameOver._instance.Loadingas.SetActive(true);
                    }
                    catch
                    {

                    }
                }
                else
                {
                    try
                    {
                        UIGameOver._instance.Loadingas.SetActive(false);
                    }
                    catch
                    {

                    }
                }
                // loadingacsCount only equals 1 on the first frame here, so Loadingacs is switched
                // on once. Later frames just raise the counter.
                if (SwpanCount == 0)
                {
                    try
                    {
                        loadingacsCount++;
                        if (loadingacsCount == 1)
                        {
                            UIGameOver._instance.Loadingacs.SetActive(true);
                        }
                    }
                    catch
                    {

                    }
                }
                try
                {

                    // Once three rows exist, the B row is looked up again and shown, with its
                    // crown image kept hidden.
                    if (SwpanCount >= 3)
                    {
                        try
                        {
                            User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                            User_NumberB.enabled = true;
                            User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                            User_NameB.enabled = true;
                            User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                            User_GradeB.enabled = true;
                            AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                            AvatorB.enabled = true;
                            CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }
            }
            else
            {
                if (SwpanCount <= 3)
                {
                    RankingControl._instance.Loadingas.SetActive(true);
                }
                else
                {
                    RankingControl._instance.Loadingas.SetActive(false);
                }
            }
        }
        try
        {
            // At six or more rows, Loadingacs is hidden every two seconds. The try absorbs scenes
            // without UIGameOver.
            if (SwpanCount >= 6)
            {
                loadingacsTimer += Time.deltaTime;
                if (loadingacsTimer >= 2f)
                {
                    loadingacsTimer = 0;
                    UIGameOver._instance.Loadingacs.SetActive(false);
                }
            }

        }
        catch
        {

        }
        // Example: after 5 seconds with rankCount still 0, timea becomes -9999. It would need
        // about 10004 more seconds to reach 5 again. noNetworkCount further limits the body to the
        // first time.
        if (timea >= 5f)
        {
            timea = 5f;
        }
        if (timea == 5f && rankCount == 0)
        {

            timea = -9999f;
            noNetworkCount++;
            if (noNetworkCount == 1)
            {
                // Play scenes: UIGameOver is notified (without a try, so it must exist there) and
                // the no-network panel is shown. Loadingas or Loadingacs are then hidden depending
                // on how many rows exist and whether only a Facebook id, without a server user id,
                // is present.
                if (SceneManager.GetActiveScene().name == "Play" ||
                    SceneManager.GetActiveScene().name == "Play 2")
                {
                    UIGameOver._instance.NotNetwork();
                    try
                    {
                        NotnetWork.SetActive(true);
                    }
                    catch
                    {

                    }
                    try
                    {
                        if (SwpanCount >= 3)
                        {
                            UIGameOver._instance.Loadingas.SetActive(false);
                        }
                        else if (SwpanCount < 3 && User_FBId != string.Empty && JsonDate._instance.user_id == string.Empty)
                        {
                            UIGameOver._instance.Loadingacs.SetActive(false);
                        }
                    }
                    catch
                    {

                    }
                    try
                    {
                        if (SwpanCount >= 3)
                        {
                            UIGameOver._instance.Loadingacs.SetActive(false);
                        }
                        else if (SwpanCount < 3 && User_FBId != string.Empty && JsonDate._instance.user_id == string.Empty)
                        {
                            UIGameOver._instance.Loadingacs.SetActive(false);
                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // Other scenes notify UIShowPlayVideo instead, hide RankingControl's loading
                    // indicator, and keep the no-network panel hidden.
                    UIShowPlayVideo._instance.NotNetwork();
                    RankingControl._instance.Loadingas.SetActive(false);
                    try
                    {
                        NotnetWork.SetActive(false);
                    }
                    catch
                    {

                    }
                }

            }
        }

        // Play scenes, every frame: no data, or data without any login, shows NotnetWork and hides
        // OtherItems. Data plus a Facebook id or server user id hides NotnetWork and shows
        // OtherItems once a row exists.
        if (SceneManager.GetActiveScene().name == "Play" ||
            SceneManager.GetActiveScene().name == "Play 2")
        {
            if (rankCount == 0)
            {
                try
                {
                    UIGameOver._instance.OtherItems.SetActive(false);
                }
                catch
                {

                }
                try
                {
                    NotnetWork.SetActive(true);
                }
                catch
                {

                }
                try
                {
                    Loadingscs.SetActive(true);
                }
                catch
                {

                }
            }
            else if (rankCount != 0)
            {
                if (fbId != string.Empty || JsonDate._instance.user_id != string.Empty)
                {
                    try
                    {
                        NotnetWork.SetActive(false);
                    }
                    catch
                    {

                    }
                    try
                    {
                        Loadingscs.SetActive(false);
                    }
                    catch
                    {

                    }
                    if (SwpanCount != 0)
                    {
                        try
                        {
                            UIGameOver._instance.OtherItems.SetActive(true);
                        }
                        catch
                        {

                        }
                    }
                    try
                    {
                        // With fewer than three rows the B row is hidden. The block at the end of
                        // Update shows it again once three rows exist.
                        if (SwpanCount < 3)
                        {
                            try
                            {
                                User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                                User_NumberB.enabled = false;
                                User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                                User_NameB.enabled = false;
                                User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                                User_GradeB.enabled = false;
                                AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                                AvatorB.enabled = false;
                                CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                                CowerB.enabled = false;
                            }
                            catch
                            {

                            }
                        }
                    }
                    catch
                    {

                    }
                }
                else
                {
                    try
                    {
                        NotnetWork.SetActive(true);
                    }
                    catch
                    {

                    }
                    try
                    {
                        Loadingscs.SetActive(true);
                    }
                    catch
                    {

                    }
                    try
                    {
                        UIGameOver._instance.OtherItems.SetActive(false);
                    }
                    catch
                    {

                    }
                    if (SwpanCount < 3)
                    {
                        try
                        {
                            User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                            User_NumberB.enabled = false;
                            User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                            User_NameB.enabled = false;
                            User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                            User_GradeB.enabled = false;
                            AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                            AvatorB.enabled = false;
                            CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }
        else
        {
            // The two conditions reduce to "no stored Facebook id and at least one row spawned".
            // loginPromptCount limits the prompt to the first such frame.
            if (GetandPostHttps._instance.IsLogin == false && SwpanCount != 0 && User_FBId == string.Empty
            || User_FBId == string.Empty && SwpanCount != 0)
            {
                loginPromptCount++;
                if (loginPromptCount == 1)
                {
                    LoginFacebooks.SetActive(true);
                }
            }
            // With no data or no server user id, the player's row is hidden. The panel's local y
            // is set to 650 in every branch here.
            if (rankCount == 0 || JsonDate._instance.user_id == string.Empty)
            {
                RankingControl._instance.OtherItems.SetActive(false);
                transform.localPosition = new Vector3(transform.localPosition.x, 650, transform.localPosition.z);
            }
            else
            {
                // Two seconds after data and a user id are present, RankingControl's loading
                // indicator is hidden if more than three rows exist. Then the timer is parked at
                // -9999.
                loadingTimer += Time.deltaTime;
                if (loadingTimer >= 2f)
                {
                    if (SwpanCount > 3)
                    {
                        RankingControl._instance.Loadingas.SetActive(false);
                    }
                    loadingTimer = -9999f;
                }

                // The player's row appears only after more than three rows have been spawned.
                if (fbId != string.Empty || JsonDate._instance.user_id != string.Empty)
                {
                    if (SwpanCount > 3)
                    {
                        RankingControl._instance.OtherItems.SetActive(true);
                        transform.localPosition = new Vector3(transform.localPosition.x, 650, transform.localPosition.z);
                    }
                }
                else
                {
                    RankingControl._instance.OtherItems.SetActive(false);
                    transform.localPosition = new Vector3(transform.localPosition.x, 650, transform.localPosition.z);
                }
            }
        }
        // Runs last in every scene and every frame. It re-finds and enables the B row whenever
        // three or more rows exist. The earlier code hides it only below three, so the two never
        // disagree within a frame.
        try
        {
            if (SwpanCount >= 3)
            {
                User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                User_NumberB.enabled = true;
                User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                User_NameB.enabled = true;
                User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                User_GradeB.enabled = true;
                AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                AvatorB.enabled = true;
                CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                CowerB.enabled = false;
            }
        }
        catch
        {

        }

    }

    /// <summary>
    /// Sends the rank request again and starts list building. Scrollbar_Detection is started by
    /// name so StopCoroutine with the same string, in LateShow and Onces, can stop it.
    /// </summary>
    private void RankingList_UI()
    {
        GetandPostHttps._instance.GetMusicRank();
        StartCoroutine(LateShow());
        StartCoroutine("Scrollbar_Detection");
    }

    /// <summary>
    /// 排行榜Item创建
    /// </summary>
    /// <returns></returns>
    public IEnumerator LateShow()
    {
        // Builds the first batch of rows, at most ten, and starts filling the player's own row. It
        // waits 0.1 seconds first.
        yield return new WaitForSeconds(0.1f);
        // Only the first call finds Content and loads the row prefab from Resources. Both prefab
        // fields are set from the same path.
        if (mContent == null)
        {
            mContent = transform.Find("Scroll View/Viewport/Content");
            mContent_rectTransform = mContent.GetComponent<RectTransform>();
            mItem_one = Resources.Load("Prefabs/RankingPanel/Item_Other") as GameObject;
            mItem_other = Resources.Load("Prefabs/RankingPanel/Item_Other") as GameObject;
        }

        int Ranking_Number;
        // Caps the first batch: a rankCount of 25 gives 10 passes, and a rankCount of 4 gives 4
        // passes.
        if (rankCount <= 10)
        {
            Ranking_Number = rankCount;
        }
        else
        {
            Ranking_Number = 10;
        }
        item_height = mItem_one.GetComponent<RectTransform>().sizeDelta.y;
        item_Distance = new Vector3(0, item_height, 0);
        // Content is reset to two rows tall. From the third call on, CreanScoller adds one row
        // height per call.
        mContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, item_height * 2f);

        try
        {
            // The entry keyed by rankCount goes to the player's own row. List rows stop one key
            // short: with rankCount 4 the loop spawns keys 1, 2 and 3, and key 4 goes to
            // ShowMyRankingA.
            StartCoroutine(ShowMyRankingA(rankCount));
        }
        catch
        {

        }
        for (int i = 0; i < Ranking_Number; i++)
        {
            // Skips the pass whose index equals rankCount - 1. This only happens when rankCount is
            // 10 or less, and it keeps the last key for the player's row.
            if (i != rankCount - 1)
            {
                onec++;
                SwpanCount++;
                Pre_item = Instantiate(mItem_other, mContent, false);
                // Each row goes one row height below the previous one. LastItemPos starts at zero,
                // so the first row sits one row below Content's anchor.
                Pre_item.GetComponent<RectTransform>().anchoredPosition = LastItemPos - item_Distance;
                // SwpanCount has just been raised, so it is the row's dictionary key, starting at
                // 1.
                StartCoroutine(UserInfor(Pre_item, SwpanCount));
                LastItemPos = Pre_item.GetComponent<RectTransform>().anchoredPosition;
                List_Item.Add(Pre_item);
                // Every spawn stops the detection coroutine started by RankingList_UI. More rows
                // then come only after a pointer press restarts detection.
                StopCoroutine("Scrollbar_Detection");
            }

            // Called on every pass, including the skipped one, so conut counts passes rather than
            // rows.
            CreanScoller();

            // The 0.02-second pause spreads row creation across frames.
            yield return new WaitForSeconds(0.02f);
        }
    }
    /// <summary>
    /// 排行榜自己的数据
    /// </summary>
    /// <param name="RankNum"></param>
    /// <returns></returns>
    private IEnumerator ShowMyRankingA(int RankNum)
    {
        // Fills the player's own row (A and, where present, B) from the entry keyed by RankNum.
        // Each TryGetValue leaves its string null when the key is missing.
        string ranknum;
        string names;
        string avatar;
        string score;
        string rankid;
        // In "Setting" the dictionary set follows ranktype, as in Update. Every other scene reads
        // the per-song set.
        if (SceneManager.GetActiveScene().name == "Setting")
        {
            if (RankingControl._instance.ranktype == RankType.NoteFriendsRanks ||
                RankingControl._instance.ranktype == RankType.none || RankingControl._instance.ranktype == RankType.NoteWorldRanks)
            {
                GetandPostHttps.RankRank.TryGetValue(RankNum, out ranknum);
                GetandPostHttps.RankName.TryGetValue(RankNum, out names);
                GetandPostHttps.RankAvatar.TryGetValue(RankNum, out avatar);
                GetandPostHttps.RankPoint.TryGetValue(RankNum, out score);
                GetandPostHttps.RankID.TryGetValue(RankNum, out rankid);
            }
            else
            {

                GetandPostHttps.AllRankRank.TryGetValue(RankNum, out ranknum);
                GetandPostHttps.AllRankName.TryGetValue(RankNum, out names);
                GetandPostHttps.AllRankAvatar.TryGetValue(RankNum, out avatar);
                GetandPostHttps.AllRankPoint.TryGetValue(RankNum, out score);
                GetandPostHttps.AllRankID.TryGetValue(RankNum, out rankid);
            }
        }
        else
        {
            GetandPostHttps.RankRank.TryGetValue(RankNum, out ranknum);
            GetandPostHttps.RankName.TryGetValue(RankNum, out names);
            GetandPostHttps.RankAvatar.TryGetValue(RankNum, out avatar);
            GetandPostHttps.RankPoint.TryGetValue(RankNum, out score);
            GetandPostHttps.RankID.TryGetValue(RankNum, out rankid);
        }
        

        // Android and other platforms follow the same logic. Android reads the icon from
        // persistentDataPath, the others from dataPath.
        if (Application.platform == RuntimePlatform.Android)
        {
            // The row is shown only when a server user_id exists and equals the entry's id.
            // Otherwise both copies get placeholder values; note the B grade becomes "0" while the
            // A grade becomes "0000".
            if (JsonDate._instance.user_id == string.Empty || JsonDate._instance.user_id != rankid)
            {
                User_Grade.text = "0000";
                Avator.sprite = DefaultAvator;
                User_Number.GetComponent<Text>().text = "0";
                User_Name.GetComponent<Text>().text = "Unknow";

                Cower.enabled = false;
                try
                {
                    User_GradeB.text = "0";
                    AvatorB.sprite = DefaultAvator;
                    User_NumberB.GetComponent<Text>().text = "0";
                    User_NameB.GetComponent<Text>().text = "Unknow";
                    CowerB.enabled = false;
                    Debug.LogError("赋值1");
                }
                catch
                {

                }
            }
            else
            {
                // On a match the B widgets are re-found and reset before the entry is written into
                // them.
                try
                {
                    User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                    User_NumberB.text = "0";
                    User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                    User_NameB.text = "Unknow";
                    User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                    User_GradeB.text = "0000";
                    AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                    CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                    CowerB.enabled = false;
                    Debug.LogError("赋值0");
                }
                catch
                {

                }
                // int.Parse needs ranknum to be numeric. A null or non-numeric value throws here,
                // outside any try, which ends this coroutine.
                if (int.Parse(ranknum) != 0)
                {
                    Eamp_user_Grade = score;
                    User_Grade.text = Eamp_user_Grade;
                    try
                    {
                        User_GradeB.text = Eamp_user_Grade;

                    }
                    catch
                    {

                    }
                    try
                    {
                        User_Number.GetComponent<Text>().text = ranknum.ToString();
                        User_Name.GetComponent<Text>().text = names;
                        Cower.enabled = false;
                    }
                    catch
                    {

                    }
                    try
                    {
                        User_NumberB.GetComponent<Text>().text = ranknum.ToString();
                        User_NameB.GetComponent<Text>().text = names;
                        CowerB.enabled = false;
                        Debug.LogError("赋值2");
                    }
                    catch
                    {

                    }
                    // For ranks 1 to 3 the player's row writes the number again and keeps its
                    // crown hidden. This differs from list rows, which show crown sprites.
                    if (int.Parse(ranknum) == 1)
                    {
                        User_Number.GetComponent<Text>().text = "1";
                        Cower.enabled = false;
                        try
                        {
                            User_NumberB.GetComponent<Text>().text = "1";
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                    else if (int.Parse(ranknum) == 2)
                    {
                        User_Number.GetComponent<Text>().text = "2";
                        Cower.enabled = false;
                        try
                        {
                            User_NumberB.GetComponent<Text>().text = "2";
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                    else if (int.Parse(ranknum) == 3)
                    {
                        User_Number.GetComponent<Text>().text = "3";
                        Cower.enabled = false;
                        try
                        {
                            User_NumberB.GetComponent<Text>().text = "3";
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        Cower.enabled = false;
                        try
                        {
                            Cower.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                }
                else if (int.Parse(ranknum) == 0)
                {
                    User_Number.GetComponent<Text>().text = "0";
                    User_Name.GetComponent<Text>().text = "Unknow";
                    Cower.enabled = false;
                    try
                    {
                        User_NumberB.GetComponent<Text>().text = "0";
                        User_NameB.GetComponent<Text>().text = "Unknow";
                        CowerB.enabled = false;
                    }
                    catch
                    {

                    }
                }
                Debug.LogError("赋值3");
                // Only stored empty strings trigger this; missing keys give null instead. The
                // first time, both NotNetwork handlers are called, each in its own try because
                // only one of the two UIs exists in a given scene.
                if (ranknum == string.Empty && avatar == string.Empty && names == string.Empty)
                {
                    myRowNoNetworkCount++;
                    if (myRowNoNetworkCount == 1)
                    {
                        try
                        {
                            UIShowPlayVideo._instance.NotNetwork();
                        }
                        catch
                        {

                        }
                        try
                        {
                            UIGameOver._instance.NotNetwork();
                        }
                        catch
                        {

                        }
                    }
                }
                try
                {
                    // Every '+' in the avatar URL becomes ':'. The try absorbs a null avatar.
                    avatar = avatar.Replace('+', ':');
                }
                catch
                {

                }
                // The local icon file ICOX.png is read in full. FileStream throws if the file is
                // missing, and since this is outside a try the coroutine ends.
                var path = Application.persistentDataPath + "/ICOX.png";

                System.IO.FileStream files = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                files.Seek(0, System.IO.SeekOrigin.Begin);
                byte[] bytes = new byte[files.Length];
                files.Read(bytes, 0, (int)files.Length);
                files.Close();
                files.Dispose();
                files = null;
                int width = 100;
                int height = 100;
                // The 100 by 100 size is only initial; LoadImage resizes the texture to match the
                // decoded image.
                Texture2D texture = new Texture2D(width, height);
                texture.LoadImage(bytes);
                Sprite sprites = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

                // A ranked player gets the downloaded avatar, with its pivot at the bottom-left
                // corner. On a download error the current avatar sprites stay as they are.
                if (int.Parse(ranknum) != 0)
                {
                    WWW www = new WWW(avatar);
                    yield return www;
                    if (string.IsNullOrEmpty(www.error))
                    {

                        Texture2D texture2d = www.texture;
                        Sprite sprites2d = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0, 0));
                        if (sprites2d != null)
                        {
                            Avator.sprite = sprites2d;
                            try
                            {
                                AvatorB.sprite = sprites2d;
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            Avator.sprite = DefaultAvator;
                            try
                            {
                                AvatorB.sprite = DefaultAvator;
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                else if (int.Parse(ranknum) == 0)
                {
                    User_Grade.text = "0";
                    Avator.sprite = sprites;
                    try
                    {
                        User_GradeB.text = "0";
                        AvatorB.sprite = sprites;
                    }
                    catch
                    {

                    }
                    if (sprites.name != string.Empty)
                    {
                        Avator.sprite = sprites;
                        try
                        {
                            AvatorB.sprite = sprites;
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        Avator.sprite = DefaultAvator;
                        try
                        {
                            AvatorB.sprite = DefaultAvator;
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }
        else
        {
            // Non-Android platforms: the B row is reset first, before the user id match is
            // checked.
            try
            {
                User_NumberB = GameObject.Find("User_NumberB").GetComponent<Text>();
                User_NumberB.text = "0";
                User_NameB = GameObject.Find("User_NameB").GetComponent<Text>();
                User_NameB.text = "Unknow";
                User_GradeB = GameObject.Find("User_GradeB").GetComponent<Text>();
                User_GradeB.text = "0000";
                AvatorB = GameObject.Find("User_ImgeB").GetComponent<Image>();
                CowerB = GameObject.Find("User_CowerB").GetComponent<Image>();
                CowerB.enabled = false;
            }
            catch
            {

            }
            // Same rule as Android: only the logged-in user's own entry is shown; otherwise
            // placeholders.
            if (JsonDate._instance.user_id == string.Empty || JsonDate._instance.user_id != rankid)
            {
                User_Grade.text = "0000";
                Avator.sprite = DefaultAvator;
                User_Number.GetComponent<Text>().text = "0";
                User_Name.GetComponent<Text>().text = "Unknow";

                Cower.enabled = false;
                try
                {
                    User_GradeB.text = "0";
                    AvatorB.sprite = DefaultAvator;
                    User_NumberB.GetComponent<Text>().text = "0";
                    User_NameB.GetComponent<Text>().text = "Unknow";
                    CowerB.enabled = false;
                }
                catch
                {

                }
            }
            else
            {

                // Same parsing precondition as Android: ranknum must be numeric, or the coroutine
                // ends here.
                if (int.Parse(ranknum) != 0)
                {
                    Eamp_user_Grade = score;
                    User_Grade.text = Eamp_user_Grade;
                    try
                    {
                        User_GradeB.text = Eamp_user_Grade;

                    }
                    catch
                    {

                    }
                    try
                    {
                        User_Number.GetComponent<Text>().text = ranknum.ToString();
                        User_Name.GetComponent<Text>().text = names;
                        Cower.enabled = false;
                    }
                    catch
                    {

                    }
                    try
                    {
                        User_NumberB.GetComponent<Text>().text = ranknum.ToString();
                        User_NameB.GetComponent<Text>().text = names;
                        CowerB.enabled = false;
                    }
                    catch
                    {

                    }
                    if (int.Parse(ranknum) == 1)
                    {
                        User_Number.GetComponent<Text>().text = "1";
                        Cower.enabled = false;
                        try
                        {
                            User_NumberB.GetComponent<Text>().text = "1";
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                    else if (int.Parse(ranknum) == 2)
                    {
                        User_Number.GetComponent<Text>().text = "2";
                        Cower.enabled = false;
                        try
                        {
                            User_NumberB.GetComponent<Text>().text = "2";
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                    else if (int.Parse(ranknum) == 3)
                    {
                        User_Number.GetComponent<Text>().text = "3";
                        Cower.enabled = false;
                        try
                        {
                            User_NumberB.GetComponent<Text>().text = "3";
                            CowerB.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        Cower.enabled = false;
                        try
                        {
                            Cower.enabled = false;
                        }
                        catch
                        {

                        }
                    }
                }
                else if (int.Parse(ranknum) == 0)
                {
                    User_Number.GetComponent<Text>().text = "0";
                    User_Name.GetComponent<Text>().text = "Unknow";
                    Cower.enabled = false;
                    try
                    {
                        User_NumberB.GetComponent<Text>().text = "0";
                        User_NameB.GetComponent<Text>().text = "Unknow";
                        CowerB.enabled = false;
                    }
                    catch
                    {

                    }
                }

                // Same one-time empty-entry notice as the Android path, guarded by the same
                // counter.
                if (ranknum == string.Empty && avatar == string.Empty && names == string.Empty)
                {
                    myRowNoNetworkCount++;
                    if (myRowNoNetworkCount == 1)
                    {
                        try
                        {
                            UIShowPlayVideo._instance.NotNetwork();
                        }
                        catch
                        {

                        }
                        try
                        {
                            UIGameOver._instance.NotNetwork();
                        }
                        catch
                        {

                        }
                    }
                }
                try
                {
                    avatar = avatar.Replace('+', ':');
                }
                catch
                {

                }
                // The icon is read from the project's data folder instead of persistentDataPath.
                if (Application.platform != RuntimePlatform.Android)
                {
                    var path = Application.dataPath + "/ICOX.png";

                    System.IO.FileStream files = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    files.Seek(0, System.IO.SeekOrigin.Begin);
                    byte[] bytes = new byte[files.Length];
                    files.Read(bytes, 0, (int)files.Length);
                    files.Close();
                    files.Dispose();
                    files = null;
                    int width = 100;
                    int height = 100;
                    Texture2D texture = new Texture2D(width, height);
                    texture.LoadImage(bytes);
                    Sprite sprites = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

                    // Ranked players get the downloaded avatar; unranked ones fall back to the
                    // local icon or DefaultAvator. This mirrors the Android path.
                    if (int.Parse(ranknum) != 0)
                    {
                        WWW www = new WWW(avatar);
                        yield return www;
                        if (string.IsNullOrEmpty(www.error))
                        {

                            Texture2D texture2d = www.texture;
                            Sprite sprites2d = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0, 0));
                            if (sprites2d != null)
                            {
                                Avator.sprite = sprites2d;
                                try
                                {
                                    AvatorB.sprite = sprites2d;
                                }
                                catch
                                {

                                }
                            }
                            else
                            {
                                Avator.sprite = DefaultAvator;
                                try
                                {
                                    AvatorB.sprite = DefaultAvator;
                                }
                                catch
                                {

                                }
                            }
                        }
                    }
                    else if (int.Parse(ranknum) == 0)
                    {
                        User_Grade.text = "0";
                        Avator.sprite = sprites;
                        try
                        {
                            User_GradeB.text = "0";
                            AvatorB.sprite = sprites;
                        }
                        catch
                        {

                        }
                        if (sprites.name != string.Empty)
                        {
                            Avator.sprite = sprites;
                            try
                            {
                                AvatorB.sprite = sprites;
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            Avator.sprite = DefaultAvator;
                            try
                            {
                                AvatorB.sprite = DefaultAvator;
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 排行榜Item创建
    /// </summary>
    /// <returns></returns>
    private void RankingList_CreatItem()
    {

    }

    /// <summary>
    /// Any press on the panel starts another run of scroll detection. Each press starts an
    /// independent instance, and each instance can spawn up to ten rows.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        StartCoroutine("Scrollbar_Detection");
    }

    /// <summary>
    /// Sends a fresh notes request chosen by ranktype. none asks for the current song;
    /// AllWorldRanks asks for all songs. Each uses the server user_id, or a fixed guest identifier
    /// when it is empty, plus the arguments "0", "100", "0". Other ranktypes send only
    /// GetMusicRank. rankCount is read right after the request, so it reflects whatever the
    /// dictionaries hold at that moment.
    /// </summary>
    private void Onces()
    {
        try
        {
            if (RankingControl._instance.ranktype == RankType.none)
            {
                try
                {
                    if (JsonDate._instance.user_id != string.Empty)
                    {
                        GetandPostHttps._instance.GetImplementationNotes(JsonDate._instance.user_id, MusicId.ToString(), "0", "100", "0");
                    }
                    else
                    {
                        GetandPostHttps._instance.GetImplementationNotes("GUEST_USER_ID_PLACEHOLDER", MusicId.ToString(), "0", "100", "0");
                    }
                }
                catch
                {

                }
                rankCount = GetandPostHttps.RankRank.Count;
            }
            else if (RankingControl._instance.ranktype == RankType.AllWorldRanks)
            {
                try
                {
                    if (JsonDate._instance.user_id != string.Empty)
                    {
                        GetandPostHttps._instance.GetAllImplementationNotes(JsonDate._instance.user_id, "0", "100", "0");
                    }
                    else
                    {
                        GetandPostHttps._instance.GetAllImplementationNotes("GUEST_USER_ID_PLACEHOLDER", "0", "100", "0");
                    }
                }
                catch
                {

                }
                rankCount = GetandPostHttps.AllRankRank.Count;
            }
        }
        catch
        {

        }
        GetandPostHttps._instance.GetMusicRank();
        if (IsConturil == true)
        {
            StopCoroutine("Scrollbar_Detection");
        }
    }

    /// <summary>
    /// UI滚动检测
    /// </summary>
    private IEnumerator Scrollbar_Detection()
    {
        // Waits 0.1 seconds, then checks the scrollbar once. A value of 0 is the bottom end for
        // the default bottom-to-top vertical direction.
        yield return new WaitForSeconds(0.1f);
        if (RankingPanel_scrollbar_value == null)
            RankingPanel_scrollbar_value = transform.Find("Scroll View/Scrollbar Vertical").GetComponent<Scrollbar>();
        if (RankingPanel_scrollbar_value.value == 0f)
        {
            // Adds up to ten rows while SwpanCount < rankCount - 1, keeping the last key for the
            // player's row. Example: rankCount 25 with SwpanCount 10 spawns keys 11 to 20, and the
            // next batch spawns 21 to 24.
            for (int i = 0; i < 10; i++)
            {

                if (SwpanCount < rankCount - 1)
                {
                    onec++;
                    SwpanCount++;
                    Pre_item = Instantiate(mItem_other, mContent, false);
                    Pre_item.GetComponent<RectTransform>().anchoredPosition = LastItemPos - item_Distance;
                    StartCoroutine(UserInfor(Pre_item, SwpanCount));
                    LastItemPos = Pre_item.GetComponent<RectTransform>().anchoredPosition;
                    List_Item.Add(Pre_item);
                    CreanScoller();
                }

                // The wait runs even when no row is spawned, so a batch always takes about 0.2
                // seconds.
                yield return new WaitForSeconds(0.02f);
            }
        }
    }

    /// <summary>
    /// Does nothing for the first two calls. Each later call grows Content by one row and lays out
    /// every row from the top down.
    /// </summary>
    private void CreanScoller()
    {
        conut++;
        if (conut >= 3)
        {
            mContent_rectTransform.sizeDelta = mContent_rectTransform.sizeDelta + new Vector2(0f, item_height);

            for (int a = 0; a < List_Item.Count; a++)
            {
                // Row a gets y = Content height / 2 - a * row height. Example: rows 100 tall,
                // Content grows from 200 to 300, so rows 0, 1 and 2 land at 150, 50 and -50.
                List_Item[a].GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, mContent_rectTransform.sizeDelta.y * 0.5f - item_Distance.y * a, 0f);
                if (a == List_Item.Count - 1)
                {
                    // Syncing LastItemPos to the last row lets the next spawn (LastItemPos -
                    // item_Distance) continue directly below the new layout.
                    LastItemPos = List_Item[a].GetComponent<RectTransform>().anchoredPosition;
                }
            }
        }
    }
    /// <summary>
    /// 排行榜各玩家数据显示
    /// </summary>
    /// <param name="User">item物体</param>
    /// <param name="RankNum"></param>
    /// <returns></returns>
    private IEnumerator UserInfor(GameObject User, int RankNum)
    {
        // Fills one list row from the entry keyed by RankNum. The dictionary set is chosen by
        // scene and ranktype, as in ShowMyRankingA.
        string ranknum;
        string names;
        string avatar;
        string score;
        if (SceneManager.GetActiveScene().name == "Setting")
        {
            if (RankingControl._instance.ranktype == RankType.NoteFriendsRanks || RankingControl._instance.ranktype == RankType.none || RankingControl._instance.ranktype == RankType.NoteWorldRanks)
            {
                GetandPostHttps.RankRank.TryGetValue(RankNum, out ranknum);
                GetandPostHttps.RankName.TryGetValue(RankNum, out names);
                GetandPostHttps.RankAvatar.TryGetValue(RankNum, out avatar);
                GetandPostHttps.RankPoint.TryGetValue(RankNum, out score);
            }
            else
            {
                GetandPostHttps.AllRankRank.TryGetValue(RankNum, out ranknum);
                GetandPostHttps.AllRankName.TryGetValue(RankNum, out names);
                GetandPostHttps.AllRankAvatar.TryGetValue(RankNum, out avatar);
                GetandPostHttps.AllRankPoint.TryGetValue(RankNum, out score);
            }
        }
        else
        {

            GetandPostHttps.RankRank.TryGetValue(RankNum, out ranknum);
            GetandPostHttps.RankName.TryGetValue(RankNum, out names);
            GetandPostHttps.RankAvatar.TryGetValue(RankNum, out avatar);
            GetandPostHttps.RankPoint.TryGetValue(RankNum, out score);
        }
        
        // Only stored empty strings trigger this, not missing keys. The first such row calls
        // NotNetwork on whichever UI exists.
        if (ranknum == string.Empty && avatar == string.Empty && names == string.Empty)
        {
            itemNoNetworkCount++;
            if (itemNoNetworkCount == 1)
            {
                try
                {
                    UIShowPlayVideo._instance.NotNetwork();
                }
                catch
                {

                }
                try
                {
                    UIGameOver._instance.NotNetwork();
                }
                catch
                {

                }
            }
        }
        try
        {
            avatar = avatar.Replace('+', ':');
        }
        catch
        {

        }
        // Rows with a missing, empty or zero rank keep the prefab's default contents. A
        // non-numeric rank still throws in int.Parse.
        if (!string.IsNullOrEmpty(ranknum) && int.Parse(ranknum) != 0)
        {
            try
            {
                User.transform.Find("User_Number").GetComponent<Text>().text = ranknum.ToString();
                User.transform.Find("User_Name").GetComponent<Text>().text = names;
            }
            catch
            {

            }
            // Ranks 1 to 3 clear the number text and show Crown[0], Crown[1] or Crown[2]. Every
            // other rank disables the crown image.
            if (int.Parse(ranknum) == 1)
            {
                User.transform.Find("User_Number").GetComponent<Text>().text = string.Empty;
                User.transform.Find("User_Cower").GetComponent<Image>().sprite = Crown[0];
            }
            else if (int.Parse(ranknum) == 2)
            {
                User.transform.Find("User_Number").GetComponent<Text>().text = string.Empty;
                User.transform.Find("User_Cower").GetComponent<Image>().sprite = Crown[1];
            }
            else if (int.Parse(ranknum) == 3)
            {
                User.transform.Find("User_Number").GetComponent<Text>().text = string.Empty;
                User.transform.Find("User_Cower").GetComponent<Image>().sprite = Crown[2];
            }
            else
            {
                User.transform.Find("User_Cower").GetComponent<Image>().enabled = false;
            }
            Eamp_user_Grade = score;
            User.transform.Find("User_Grade").GetComponent<Text>().text = Eamp_user_Grade;
            // Downloads the avatar. On success the sprite, pivoted at the bottom-left, goes into
            // Mask/User_Imge; on any error that image gets DefaultAvator.
            WWW www = new WWW(avatar);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                //初始化图片到内存  
                Texture2D texture2d = www.texture;
                Sprite sprites = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), new Vector2(0, 0));
                GameObject mask = User.transform.Find("Mask").gameObject;
                mask.transform.Find("User_Imge").GetComponent<Image>().sprite = sprites;
            }
            else
            {
                GameObject mask = User.transform.Find("Mask").gameObject;
                mask.transform.Find("User_Imge").GetComponent<Image>().sprite = DefaultAvator;
            }
        }
    }
    #endregion
}
