using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Asks the ranking server for the song and total rankings and keeps them, from key 1 in ranked order, the asking player's own entry last.
public class GetandPostHttps : MonoBehaviour
{
    public static GetandPostHttps _instance;
    public string Address = "http://ranking.example/";
    public bool IsLogin;

    public static Dictionary<int, string> RankRank = new Dictionary<int, string>(), RankName = new Dictionary<int, string>(),
        RankAvatar = new Dictionary<int, string>(), RankPoint = new Dictionary<int, string>(), RankID = new Dictionary<int, string>();
    public static Dictionary<int, string> AllRankRank = new Dictionary<int, string>(), AllRankName = new Dictionary<int, string>(),
        AllRankAvatar = new Dictionary<int, string>(), AllRankPoint = new Dictionary<int, string>(), AllRankID = new Dictionary<int, string>();

    void Awake()
    {
        _instance = this;
    }

    // The selected song's world ranking for the current player (a guest while nobody is signed in).
    public void GetMusicRank()
    {
        string user = JsonDate._instance.user_id;
        GetImplementationNotes(string.IsNullOrEmpty(user) ? "GUEST_USER_ID" : user, PlayerPrefs.GetInt("Key_TheMusicID").ToString(), "0", "100", "0");
    }

    // type "0": world, "1": friends.
    public void GetImplementationNotes(string user, string musicId, string start, string count, string type)
    {
        StartCoroutine(Ask("song?music=" + musicId + "&", user, start, count, type, RankRank, RankName, RankAvatar, RankPoint, RankID));
    }

    public void GetAllImplementationNotes(string user, string start, string count, string type)
    {
        StartCoroutine(Ask("total?", user, start, count, type, AllRankRank, AllRankName, AllRankAvatar, AllRankPoint, AllRankID));
    }

    public void GetRank(string user, string start, string count, string type)
    {
        GetImplementationNotes(user, PlayerPrefs.GetInt("Key_TheMusicID").ToString(), start, count, type);
    }

    // Each answer line: rank, name, avatar, score, user id (tab-separated); the avatar is kept with ':' as '+'.
    IEnumerator Ask(string what, string user, string start, string count, string type, params Dictionary<int, string>[] d)
    {
        WWW www = new WWW(Address + what + "user=" + Uri.EscapeDataString(user ?? "") + "&start=" + start + "&count=" + count + "&type=" + type);
        yield return www;
        foreach (var x in d) x.Clear();
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("Ranking: " + www.error);
            yield break;
        }
        int k = 0;
        foreach (string line in www.text.Split('\n'))
        {
            string[] f = line.Split('\t');
            if (f.Length < 5) continue;
            k++;
            d[0][k] = f[0];
            d[1][k] = f[1];
            d[2][k] = f[2].Replace(':', '+');
            d[3][k] = f[3];
            d[4][k] = f[4];
        }
    }
}
