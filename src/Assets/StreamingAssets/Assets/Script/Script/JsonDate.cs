using System;
using UnityEngine;

// The player's account data: nobody signs in here, so user_id stays empty and nothing is sent.
public class JsonDate : MonoBehaviour
{
    public static JsonDate _instance;
    [HideInInspector]
    public string user_id = string.Empty;

    void Awake()
    {
        _instance = this;
        if (PlayerPrefs.GetString("lastTime") == string.Empty)
        {
            // The very first start: full stamina, the first day's video revives (as UIPlayerResurrect gives a new day),
            // and the time that stamina comes back from.
            PlayerPrefs.SetInt("Key_tili", TheTilizuanshi.Toteltili);
            PlayerPrefs.SetInt("Key_tilitimer1", 180);
            PlayerPrefs.SetInt("Key_OnceNum", 5);
            PlayerPrefs.SetString("lastTime", DateTime.Now.ToString());
        }
    }

    // Would send the player's gems and stamina to the server for a signed-in player: nobody signs in here.
    public void UpdateDate()
    {
    }
}
