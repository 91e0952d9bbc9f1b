/*
 * Each time the panel is enabled, it saves this song's best score and star count, raising each
 * only when beaten, and fills the four result texts from ScoreNum and MissControl in English or
 * Chinese. NotNetwork swaps the two loading objects for an error text that HideErroe hides two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游戏结束面板：保存本曲最高分和星星，显示分数、完美、良好、失误
/// </summary>
public class UIGameOver : MonoBehaviour
{
    public static UIGameOver _instance;
    //排行榜用
    public GameObject OtherItems;
    public GameObject Loadingas;
    public GameObject Loadingacs;
    public Text ScoreTex, PrefectTex, GoodTex, MissTex;
    public GameObject Erroeobj;
    public Text ErroeTex;
    private int language;
    void Awake()
    {
        _instance = this;
    }
    void OnEnable()
    {
        int id = PlayerPrefs.GetInt("Key_TheMusicID");
        int score = ScoreNum.Scorenum;
        //星星数即ScoreNum点亮的星星
        int stars = 0;
        foreach (GameObject star in ScoreNum._instance.ShowStar) if (star.activeSelf) stars++;
        // Keys get the song id appended, so id 3 uses Key_BestScore3; an unset key reads 0, so a
        // first play with a positive score is always saved.
        if (score > PlayerPrefs.GetInt("Key_BestScore" + id))
        {
            PlayerPrefs.SetInt("Key_BestScore" + id, score);
        }
        if (stars > PlayerPrefs.GetInt("Key_Stars" + id))
        {
            PlayerPrefs.SetInt("Key_Stars" + id, stars);
        }
        // Here 0 means English and any other value Chinese; NotNetwork reads this saved value.
        language = PlayerPrefs.GetInt("Key_Language");
        MissControl m = MissControl._instance;
        ScoreTex.text = (language == 0 ? "Score " : "分数 ") + score;
        PrefectTex.text = (language == 0 ? "Perfect " : "完美 ") + m.PrefectNum;
        GoodTex.text = (language == 0 ? "Good " : "良好 ") + m.GoodNum;
        MissTex.text = (language == 0 ? "Miss " : "失误 ") + m.MissNum;
    }
    //排行榜没有网络
    public void NotNetwork()
    {
        Loadingas.SetActive(false);
        Loadingacs.SetActive(false);
        Erroeobj.SetActive(true);
        ErroeTex.text = language == 0 ? "No network, please try again later" : "网络连接失败，请稍后再试";
        Invoke("HideErroe", 2);
    }
    void HideErroe()
    {
        Erroeobj.SetActive(false);
    }
}
