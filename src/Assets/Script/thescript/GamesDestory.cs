/*
 * Loads Loading (restart) or Setting (home), setting Time.timeScale back to 1 first, because a
 * pause would otherwise carry into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 离开游戏场景：重新开始或返回主页
/// </summary>
public class GamesDestory : MonoBehaviour
{
    public static GamesDestory _instance;
    void Awake()
    {
        _instance = this;
    }
    public void DesthisgotoLoading()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Loading");
    }
    public void DesthisgotoSetting()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Setting");
    }
}
