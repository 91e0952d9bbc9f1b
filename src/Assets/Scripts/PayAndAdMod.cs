/*
 * Keeps the game running when it loses focus and opens the exit panel on request. Start stores 0
 * under the foxzi key and reads it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayAndAdMod : MonoBehaviour
{
    //单例
    public static PayAndAdMod _instance;
    /// <summary>
    /// 退出按钮的UI
    /// </summary>
    public GameObject ExitgameObj;
    public Text tex;
    

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {

        Application.runInBackground = true;
        PlayerPrefs.SetInt("foxzi", 0);
        int foxzi = PlayerPrefs.GetInt("foxzi");
        try
        {
            if (foxzi!=0)
            {
                 foxzi++;
               PlayerPrefs.SetInt("foxzi",foxzi);
            }
        }
        catch
        {
            
           
        }
    }

    //退出游戏
    public void ExutGame()
    {
        // Only activates ExitgameObj.
        ExitgameObj.SetActive(true);
    }

    public void showTex( string a )
    {
        
    }
   
}
