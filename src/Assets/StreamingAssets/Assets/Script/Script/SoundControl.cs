/*
 * Drives the settings panel's two switches: sound effects, stored as Key_Sound, and background
 * music, stored as Key_IsPlay. ShowSoundSettings reads both keys and writes On/Off labels in
 * English (language 0) or Chinese (language 1). Each toggle changes the volume or the music
 * player, persists the new value and sets the alpha of the matching icon. It then calls
 * ShowSoundSettings, so the labels always end up matching what was stored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SoundControl : MonoBehaviour
{
    public static SoundControl _instance;
    [HideInInspector]
    public int SoundValue = 1;
    [HideInInspector]
    public bool IsSounds = true;
    public AudioSource audios;
    public Text MusicTex, PlayMusictex;
    /// <summary>
    /// Kept only in memory and true on every load, not read from Key_IsPlay, so the first
    /// BackMusiccontrol call after loading takes the stop branch.
    /// </summary>
    public bool IsPlayBackMusic = true;
    public Image[] imageColor;
    int langeuagenum;
    private void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        ShowSoundSettings();

    }
    public void ShowSoundSettings()
    {
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        // Writes back the stored value, or SoundValue (1) when none exists, so Key_Sound is always
        // present before it is read.
        PlayerPrefs.SetInt("Key_Sound", PlayerPrefs.GetInt("Key_Sound", SoundValue));
        SoundValue = PlayerPrefs.GetInt("Key_Sound");
        if (SoundValue == 1)
        {
            if (langeuagenum == 0)
            {
                MusicTex.text = "On";
            }
            else if (langeuagenum == 1)
            {
                MusicTex.text = "开";
            }
        }
        else
        {
            if (langeuagenum == 0)
            {
                MusicTex.text = "Off";
            }
            else if (langeuagenum == 1)
            {
                MusicTex.text = "关";
            }
        }
        // Key_IsPlay reads as 0 until music has been turned on once, so the music label shows Off
        // until then.
        int IsPlay = PlayerPrefs.GetInt("Key_IsPlay");
        if (IsPlay == 1)
        {
            if (langeuagenum == 0)
            {
                PlayMusictex.text = "On";
            }
            else if (langeuagenum == 1)
            {
                PlayMusictex.text = "开";
            }
        }
        else
        {
            if (langeuagenum == 0)
            {
                PlayMusictex.text = "Off";
            }
            else if (langeuagenum == 1)
            {
                PlayMusictex.text = "关";
            }
        }



    }

    /// <summary>
    /// Flips between 1 and 0; any other SoundValue leaves everything unchanged.
    /// </summary>
    public void ChangeSounds()
    {
        Debug.Log("sdf");
        if (SoundValue == 1)
        {
            SoundValue = 0;
            StopSound();
        }
        else if (SoundValue == 0)
        {
            SoundValue = 1;
            PlaySound();
        }
    }
    /// <summary>
    /// Restores full volume, stores 1 and draws icon 0 fully opaque. The label written here is
    /// replaced by the closing ShowSoundSettings call, which relabels from the stored value.
    /// </summary>
    void PlaySound()
    {
        Josnjiexis._instance.PlayClickSound();
        audios.volume = 1;
        SoundValue = 1;
        PlayerPrefs.SetInt("Key_Sound", SoundValue);
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        if (langeuagenum == 0)
        {
            MusicTex.text = "Off";
        }
        else if (langeuagenum == 1)
        {
            MusicTex.text = "关";
        }
        imageColor[0].color = new Color(255, 255, 255, 1f);

        ShowSoundSettings();
    }
    /// <summary>
    /// Mutes by setting volume to 0 rather than stopping playback, stores 0 and draws icon 0 at 75%
    /// alpha.
    /// </summary>
    void StopSound()
    {
        audios.volume = 0;
        Josnjiexis._instance.PlayClickSound();
        SoundValue = 0;
        PlayerPrefs.SetInt("Key_Sound", SoundValue);
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        if (langeuagenum == 0)
        {
            MusicTex.text = "On";
        }
        else if (langeuagenum == 1)
        {
            MusicTex.text = "开";
        }
        imageColor[0].color = new Color(255, 255, 255, 0.75f);

        ShowSoundSettings();
    }
    public void BackMusiccontrol()
    {
        if (IsPlayBackMusic == true)
        {
            IsPlayBackMusic = false;

            StopBackGOundMusic();

        }
        else
        {
            IsPlayBackMusic = true;
            PlayBackGOundMusic();

        }
    }
    /// <summary>
    /// Stores 1 in Key_IsPlay and runs Josnjiexis.Switchsong as a coroutine owned by this
    /// component, so it stops if this GameObject is deactivated or destroyed.
    /// </summary>
    void PlayBackGOundMusic()
    {
        Josnjiexis._instance.PlayClickSound();
        PlayerPrefs.SetInt("Key_IsPlay", 1);


        StartCoroutine(Josnjiexis._instance.Switchsong());
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        Invoke("ResetMusics", 0.11f);
        if (langeuagenum == 0)
        {
            PlayMusictex.text = "Off";
        }
        else if (langeuagenum == 1)
        {
            PlayMusictex.text = "关";
        }
        imageColor[1].color = new Color(255, 255, 255, 1f);

        ShowSoundSettings();


    }
    void ResetMusics()
    {
    }
    /// <summary>
    /// Sets Josnjiexis.NextMusic, stores 0 in Key_IsPlay and draws icon 1 at 75% alpha, then
    /// relabels through ShowSoundSettings.
    /// </summary>
    void StopBackGOundMusic()
    {
        Josnjiexis._instance.PlayClickSound();
        Josnjiexis._instance.NextMusic = true;
        PlayerPrefs.SetInt("Key_IsPlay", 0);
        Invoke("ResetMusics2", 0.11f);
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        if (langeuagenum == 0)
        {
            PlayMusictex.text = "On";
        }
        else if (langeuagenum == 1)
        {
            PlayMusictex.text = "开";
        }
        imageColor[1].color = new Color(255, 255, 255, 0.75f);

        ShowSoundSettings();
    }
    void ResetMusics2()
    {
    }

}
