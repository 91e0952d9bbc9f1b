using UnityEngine;

// Which song card stands in the middle; Music1..Music5 set it, TheMusicControl reads it.
public class ImagesEmum : MonoBehaviour
{
    public static ImagesEmum _instance;
    public TheImages theImages;

    void Awake()
    {
        _instance = this;
        theImages = (TheImages)PlayerPrefs.GetInt("Key_TheMusicImages");
    }
}
