/*
 * Button handlers that show Rankingobj: rankinglist calls GetMusicRank first, while
 * ShowAllScoreRanking sets Key_ShowAllRank to 1 so RankingControl.InstRangking takes its overall
 * branch, then sets AllWorldRanks after that call.
 */
using UnityEngine;
public class RankingList : MonoBehaviour
{
    public GameObject Rankingobj;

    public void rankinglist()
    {
        Josnjiexis._instance.PlayClickSound();
        GetandPostHttps._instance.GetMusicRank();
        Rankingobj.SetActive(true);
    }

    public void ShowAllScoreRanking()
    {
        PlayerPrefs.SetInt("Key_ShowAllRank", 1);
        Josnjiexis._instance.PlayClickSound();
        GetandPostHttps._instance.GetAllImplementationNotes(JsonDate._instance.user_id, "0", "10", "0");
        Rankingobj.SetActive(true);
        RankingControl._instance.InstRangking();
        RankingControl._instance.ranktype = RankType.AllWorldRanks;
    }
}
