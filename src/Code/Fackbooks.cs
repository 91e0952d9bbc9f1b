using UnityEngine;
using UnityEngine.UI;

// The Facebook sign-in: its log text and the player's Facebook id (kept as Key_UserFbId, empty while not signed in).
public class Fackbooks : MonoBehaviour
{
    public static Fackbooks _instance;
    public Text FriendsText;
    [HideInInspector]
    public string User_FBId;

    void Awake()
    {
        _instance = this;
        // Read in Awake so the id is ready before any Start reads it.
        User_FBId = PlayerPrefs.GetString("Key_UserFbId");
    }
}
