/*
 * Shows one localized message at a time and hides it two seconds later: each public method hands
 * its English and Chinese text to Show, which fills the text, opens the panel and restarts the
 * countdown that Update runs down.
 */
using UnityEngine;
using UnityEngine.UI;

// A short message (a purchase, no network, not enough gems) shown for a few seconds.
public class UIShowPlayVideo : MonoBehaviour
{
    public static UIShowPlayVideo _instance;
    public GameObject ShowObj;
    public Text ShowText;
    float showTime;

    void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        // Unscaled time keeps the countdown running even while Time.timeScale is 0.
        if (showTime > 0 && (showTime -= Time.unscaledDeltaTime) <= 0) ShowObj.SetActive(false);
    }

    void Show(string english, string chinese)
    {
        // Only Key_Language 1 picks Chinese; 0, an unset key or any other value gives English.
        ShowText.text = PlayerPrefs.GetInt("Key_Language") == 1 ? chinese : english;
        ShowObj.SetActive(true);
        showTime = 2;
    }

    public void NotNetwork()
    {
        Show("No network, please try again later", "网络未连接，请稍后再试");
    }

    public void ShowsuccessShopingTiliTatel(int num)
    {
        Show("You got " + num + " stamina", "成功获得" + num + "体力");
    }

    public void ShowsuccessShopingLimitlessstrength()
    {
        Show("You got unlimited stamina", "成功获得无限体力");
    }

    public void ShowsuccessShopDiamondTatel(int num)
    {
        Show("You got " + num + " gems", "成功获得" + num + "钻石");
    }

    public void NotMoneyToPay()
    {
        Show("Not enough gems", "钻石不足");
    }
}
