using System.Collections;
using UnityEngine;

// The click sound, and the menu's preview of the selected song (TheMusicControl.CreatMusicNote).
public class Josnjiexis : MonoBehaviour
{
    public static Josnjiexis _instance;
    public AudioSource audios;
    public AudioClip ClickClip;
    [HideInInspector]
    public bool NextMusic;
    bool play;

    void Awake()
    {
        _instance = this;
    }

    public void PlayClickSound()
    {
        // An unset Key_Sound reads as 0, so no click plays until 1 is saved.
        if (PlayerPrefs.GetInt("Key_Sound") == 1) audios.PlayOneShot(ClickClip);
    }

    // Stops the preview that is playing and, with background music on, plays the selected song's (at the end of the frame).
    public IEnumerator Switchsong()
    {
        NextMusic = true;
        play = PlayerPrefs.GetInt("Key_IsPlay") == 1;
        yield break;
    }

    /// <summary>
    /// The stop runs before the start in the same LateUpdate, so the new preview is not cut by its
    /// own StopAllCoroutines; while TheMusicControl._instance is null both flags wait.
    /// </summary>
    void LateUpdate()
    {
        TheMusicControl music = TheMusicControl._instance;
        if (music == null) return;
        if (NextMusic)
        {
            NextMusic = false;
            music.StopAllCoroutines();
        }
        if (play)
        {
            play = false;
            music.StartCoroutine(music.CreatMusicNote());
        }
    }
}
