/*
 * At start, picks the font size, local position and label of the attached Text from the saved
 * language index, with one layout for 0 and another for 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetGemsText : MonoBehaviour
{
    Text GetTex;
    // Start is called before the first frame update
    void Start()
    {
        GetTex = GetComponent<Text>();
        int Language = PlayerPrefs.GetInt("Key_Language");
        // A missing key reads as 0, so the first layout is the default; any stored value other
        // than 0 or 1 leaves the Text as authored.
        if (Language == 0)
        {
            GetTex.fontSize = 62;
            transform.localPosition = new Vector3(230f, -390f,0);
            GetTex.text = "get         x 15";
        }
        else if (Language ==1)
        {
            GetTex.fontSize = 55;
            transform.localPosition = new Vector3(208f, -390f, 0);
            GetTex.text = "获得       x 15";
        }
    }

}
