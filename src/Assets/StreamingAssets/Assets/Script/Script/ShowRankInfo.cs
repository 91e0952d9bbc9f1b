/*
 * Shows one player's rank, name and score from the ranking tables in GetandPostHttps, and clears
 * the three labels at start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
public class ShowRankInfo : MonoBehaviour {

    public static ShowRankInfo _instance;
    public Text ranking, name, Score;//排名,姓名,总分
    public Image avatar;//头像

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start () {
        ranking.text = string.Empty;
        name.text = string.Empty;
        Score.text = string.Empty;
    }
	
    public void ShowRanking(int UserId)
    {
        // These locals shadow the fields of the same names, so the labels are reached through
        // this. A UserId missing from a table leaves that value null. The avatar string is only
        // logged, and the avatar Image is left unchanged.
        string ranking,avatar, name,Score;
        GetandPostHttps.RankRank.TryGetValue(UserId, out ranking);

        GetandPostHttps.RankName.TryGetValue(UserId, out name);
        GetandPostHttps.RankAvatar.TryGetValue(UserId,out avatar);
        GetandPostHttps.RankPoint.TryGetValue(UserId, out Score);
        foreach (KeyValuePair<int,string> kv in GetandPostHttps.RankRank)
        {
        }
        Debug.Log("UserId:"+ UserId+"   "+ranking+"   "+avatar);
       this.ranking.text = ranking;
        this.name.text = name;
        this.Score.text = Score;


    }
}
