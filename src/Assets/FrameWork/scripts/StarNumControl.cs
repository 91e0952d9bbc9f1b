using UnityEngine;

// The stars (0..3, PlayerPrefs "Key_Stars" + song id, written at the game-over panel) of each song of the chapter.
public class StarNumControl : MonoBehaviour
{
    public static StarNumControl _instance;
    public GameObject[] Stars;

    void Awake()
    {
        _instance = this;
    }

    // Stars[card * 3 + k] is the (k+1)th star of card (0..4).
    public void ShowStars()
    {
        int first = (int)SelectMusicLeftAndRight.zhangjies * 5;
        for (int i = 0; i < Stars.Length; i++)
            Stars[i].SetActive(PlayerPrefs.GetInt("Key_Stars" + (first + i / 3)) > i % 3);
    }
}
