using UnityEngine;
using UnityEngine.UI;

// The best score kept for each song (PlayerPrefs "Key_BestScore" + song id, written at the game-over panel).
public class GetRanking : MonoBehaviour
{
    public static GetRanking _instance;
    public Text BeastScore;

    void Awake()
    {
        _instance = this;
    }

    public void ShowNoteBeastScore(int musicId)
    {
        int score = PlayerPrefs.GetInt("Key_BestScore" + musicId);
        BeastScore.text = (PlayerPrefs.GetInt("Key_Language") == 1 ? "最高分: " : "Best: ") + score;
    }
}
