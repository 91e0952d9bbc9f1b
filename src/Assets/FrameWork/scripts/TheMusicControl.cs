/*
 * Runs a song-selection screen and its note playback. Start loads comma-separated song and author
 * lists from resources. Every frame, Update polls the shared chapter selection
 * (SelectMusicLeftAndRight.zhangjies) and the current image slot (ImagesEmum._instance.theImages),
 * fills the name labels and reacts once to each new pick. A pick maps to a flat song id of chapter
 * index × 5 + slot, which PlayWhatMusic saves to PlayerPrefs along with the raw song name.
 * CreatMusicNote later reads that name back, loads two note tracks and runs Plays and Plays2 side
 * by side. The Zhtime and Imagestime frame counters make each chapter or song change act only on
 * its first frame.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.UI;

public class TheMusicControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance. Other scripts and the coroutines here
    /// reach the chapter and song state through it, so it is null until some instance has woken.
    /// </summary>
    public static TheMusicControl _instance;
    /// <summary>
    /// Raw song names from the Musicname resource, split on commas and filled by Start. Index
    /// chapter × 5 + slot picks a song: chapter index 2 with the third image slot gives Musics[12].
    /// PlayWhatMusic reads up to index 39, so the resource needs at least 40 entries to cover all
    /// eight chapters.
    /// </summary>
    [HideInInspector]
    public string[] Musics;
    /// <summary>
    /// Author labels, filled in step with Musicmames from musicZuozhe. The fill loops run over
    /// Musicmames.Length, so this array must be at least that long.
    /// </summary>
    public Text[] musicauthorname;
    /// <summary>
    /// Display names derived in Start from the same resource text as Musics. No cleanup step
    /// touches the commas, so entries line up with Musics index for index.
    /// </summary>
    string[] Misicname;
    /// <summary>
    /// On-screen name labels for the current chapter. Label i shows Misicname[i + 5 × chapter
    /// index], so more than five labels would show the next chapter's songs or run past the array.
    /// </summary>
    public Text[] Musicmames;
    /// <summary>
    /// Plays and PlayMusic sound through Audios, and Plays2 sounds through Audios3.
    /// </summary>
    public AudioSource Audios, Audios2, Audios3, Audios4, Audios5, Audios6;
    /// <summary>
    /// Note clips matched by name against each track entry. Every clip whose name equals the note
    /// string is played, so clips sharing a name sound together.
    /// </summary>
    public AudioClip[] audioClip;
    /// <summary>
    /// First-track entries after CreatMusicNote strips the brackets, one "note,delay,flag" string
    /// each; Plays walks this array.
    /// </summary>
    string[] strList;
    /// <summary>
    /// Second-track entries in the same layout, walked by Plays2.
    /// </summary>
    string[] strList1;
    /// <summary>
    /// Chapter tab labels. ChangeLanguage sets their text and font size, and each chapter branch
    /// sets the active tab's alpha to 1 and dims the others.
    /// </summary>
    public Text[] zhangjieSizes;
    /// <summary>
    /// Holds the chapter index read from PlayerPrefs in Start.
    /// </summary>
    public int Lastchapter;
    /// <summary>
    /// Raw name of the last song chosen by PlayWhatMusic. It starts empty, so if PlayWhatMusic runs
    /// before any image slot matches, the empty string is what gets stored under Key_MusicPlayStr.
    /// </summary>
    [HideInInspector]
    public string ThePlaymusicStr = string.Empty;
    /// <summary>
    /// One frame counter per chapter, eight in all. The active chapter's slot counts up each frame
    /// while all others are zeroed, so a slot equals 1 only on the first frame after switching to
    /// that chapter. That frame is when the tabs and name labels are refreshed.
    /// </summary>
    float[] Zhtime = new float[8];
    /// <summary>
    /// Per-song first-frame counters indexed by flat song id, kept by Countdowntimes so only the
    /// current id is non-zero. Ids 0-29 come from the first six chapters; the last two chapter
    /// branches never touch this array.
    /// </summary>
    float[] Imagestime = new float[30];
    /// <summary>
    /// Copies of the track entries made by CreatMusicNote. Both lists are cleared first, so a
    /// second call does not append to the previous song.
    /// </summary>
    List<string> mList = new List<string>();
    List<string> mList1 = new List<string>();
    /// <summary>
    /// Zero-based chapter index. Start replaces this initializer with the stored Key_Inwhichchapter
    /// value, which is 0 when the key is absent. PlayWhatMusic updates and stores it on each
    /// selection.
    /// </summary>
    public int Inwhichchapter = 1;
    /// <summary>
    /// Author strings from the zuozhe resource, indexed like Misicname.
    /// </summary>
    string[] musicZuozhe;
    /// <summary>
    /// Last value read from Key_Language: 0 gives the English chapter labels, 1 gives the fixed
    /// alternate labels.
    /// </summary>
    int Language;

    /// <summary>
    /// Key_NextOne as read in Start; the value 1 makes Start replay the stored selection
    /// automatically.
    /// </summary>
    int IsNextOne;
    /// <summary>
    /// Image slot 0-4 of the current selection, saved as Key_TheMusicImages. The seventh and eighth
    /// chapters write that preference directly without updating this field.
    /// </summary>
    int ImageNum;
    /// <summary>
    /// Raw name of the song at ImageControl.musicId, set by SettingPlayMusic.
    /// </summary>
    public string SetMusicTex;
    /// <summary>
    /// Reset to 0 by SettingPlayMusic.
    /// </summary>
    float timeplay;
    /// <summary>
    /// Unity runs Awake on objects loaded together before any of their Start methods. Registering
    /// the singleton here lets other scripts' Start code use _instance.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }
	// Use this for initialization
	void Start ()
    {
        // Loads the song list and the author list as text and splits both on commas, so a song's
        // raw name, display name and author share one index. A missing resource makes
        // Resources.Load return null, and the ToString call then throws.
        string musics = Resources.Load("Musicname").ToString();
        string misiczuozhe = Resources.Load("zuozhe").ToString();

        musicZuozhe = misiczuozhe.Split(',');
        Musics = musics.Split(',');
        // GetInt returns 0 when the key is missing, so a first run starts in the first chapter.
        // The value is written straight back so the key exists afterwards.
        Inwhichchapter = PlayerPrefs.GetInt("Key_Inwhichchapter");
        Lastchapter = Inwhichchapter;
        
        PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
        // Maps the stored zero-based index onto the shared static chapter selection that
        // ChangerZHangjie reads every frame. A value outside 0-7 leaves that selection as it was.
        if (Inwhichchapter == 0)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie1;
        }
        else if (Inwhichchapter == 1)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie2;
        }
        else if (Inwhichchapter == 2)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie3;
        }
        else if (Inwhichchapter == 3)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie4;
        }
        else if (Inwhichchapter == 4)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie5;
        }
        else if (Inwhichchapter == 5)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie6;
        }
        else if (Inwhichchapter == 6)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie7;
        }
        else if (Inwhichchapter == 7)
        {
            SelectMusicLeftAndRight.zhangjies = Zhangjie.zhangjie8;
        }
        // Derives display names from the raw list, and the order matters. The "0_", "1_" and "_2"
        // markers are cut while underscores still exist, then the remaining underscores become
        // spaces. Trace "0_Serenade_in_D_minor": cutting "0_" gives "Serenade_in_D_minor", and
        // turning "_" into " " gives "Serenade in D minor". Replace acts on every occurrence, not
        // just prefixes, and every "1" digit left anywhere is removed last.
        string misicname = musics.Replace(" ", string.Empty);
        misicname = misicname.Replace("0_", string.Empty);
        misicname = misicname.Replace("1_", string.Empty);
        misicname = misicname.Replace("_2", string.Empty);

        misicname = misicname.Replace("_", " ");
        misicname = misicname.Replace("_1", string.Empty);
        misicname = misicname.Replace("_3", string.Empty);
        misicname = misicname.Replace("1", string.Empty);

        // Splitting after the cleanup keeps one display name per raw entry, because no step
        // removes or adds commas.
        Misicname = misicname.Split(',');

        // Labels the chapter tabs for the stored language before the first Update runs.
        ChangeLanguage();

        // When Key_NextOne is 1, NextOneMusic resumes the stored chapter's current selection
        // without further input.
        IsNextOne = PlayerPrefs.GetInt("Key_NextOne");
        if (IsNextOne==1)
        {
            StartCoroutine(NextOneMusic());
        }
    }

    /// <summary>
    /// Replays the current selection after the scene starts. The first wait spans at least one
    /// frame, so Update has already run ChangerZHangjie for the chapter set in Start. PlayWhatMusic
    /// then records the song for the current image slot. After a second short wait, ImageControl's
    /// GOTOPLay coroutine is started and FinishLevel is called with a fixed label.
    /// </summary>
    IEnumerator NextOneMusic()
    {
        yield return new WaitForSeconds(0.1f);

        PlayWhatMusic();

        yield return new WaitForSeconds(.1f);
        StartCoroutine(ImageControl._instance.GOTOPLay());
        Umeng.GA.FinishLevel("Level Setting");
        Debug.LogError("下一首");
    }


    /// <summary>
    /// Reads Key_Language on each call, so calling it again after that preference changes relabels
    /// the tabs. Language 0 writes "chapter" plus the one-based index at size 85, so index 2 shows
    /// "chapter3". Any value other than 0 or 1 changes nothing.
    /// </summary>
    public void ChangeLanguage()
    {

        Language = PlayerPrefs.GetInt("Key_Language");
        if (Language == 0)
        {
            for (int i = 0; i < zhangjieSizes.Length; i++)
            {
                zhangjieSizes[i].text = "chapter" + (i + 1);
                zhangjieSizes[i].fontSize = 85;
            }
        }
        else if (Language == 1)
        {
            // Language 1 sets size 50 on every tab and fixed texts on indices 0-5 only. Indices 6
            // and 7 keep their previous text but still get the smaller size.
            for (int i = 0; i < zhangjieSizes.Length; i++)
            {
                zhangjieSizes[i].fontSize = 50;
                if (i == 0)
                {
                    zhangjieSizes[i].text = "章节一";
                }
                else if (i == 1)
                {
                    zhangjieSizes[i].text = "章节二";
                }
                else if (i == 2)
                {
                    zhangjieSizes[i].text = "章节三";
                }
                else if (i == 3)
                {
                    zhangjieSizes[i].text = "章节四";
                }
                else if (i == 4)
                {
                    zhangjieSizes[i].text = "章节五";
                }
                else if (i == 5)
                {
                    zhangjieSizes[i].text = "章节六";
                }
            }
        }

    }

    /// <summary>
    /// Advances the counter of song id s and zeroes every other one, so Imagestime[s] is 1 exactly
    /// on the first frame a selection lands on s. Example: holding id 3 for three frames gives 1,
    /// 2, 3; moving to id 4 zeroes slot 3 and sets slot 4 to 1. An id of 30 or more would run past
    /// the array.
    /// </summary>
    void Countdowntimes(int s)
    {
        Imagestime[s] ++;

        for (int i = 0; i < Imagestime.Length; i++)
        {
            if (i != s)
            {
                Imagestime[i] = 0;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {       
        // Polls the selection every frame; the counters inside ChangerZHangjie turn this polling
        // into one-time reactions.
        ChangerZHangjie();
    }
    /// <summary>
    /// Each chapter branch has a song part and a chapter part. The song part maps the image slot to
    /// a flat id (chapter × 5 + slot) and writes it to ImageControl.musicId every frame. On that
    /// id's first frame it calls PlayWhatMusic, shows the ranking, plays the click, sets
    /// SetMusicTex and starts Switchsong. The chapter part uses Zhtime the same way to refresh tabs
    /// and labels once. Imagestime is shared by all chapters, so switching chapter with the same
    /// slot changes the id (for example, 0 to 5) and fires the song part too.
    /// </summary>
    public void ChangerZHangjie()
    {

        if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie1)
        {
            // First chapter: image slots 1-5 map to ids 0-4.
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                // musicId is set before the first-frame check because ShowNoteBeastScore and
                // SettingPlayMusic read it inside the block.
                ImageControl.musicId = 0;
                Countdowntimes(0);
                if (Imagestime[0] == 1)
                {
                    // PlayWhatMusic runs first so the id and raw name are saved before the
                    // ranking, click and Switchsong calls. SettingPlayMusic then reads the musicId
                    // set above.
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();

                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ImageControl.musicId = 1;
                Countdowntimes(1);
                if (Imagestime[1] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {

                // Here Countdowntimes comes before the musicId assignment. Countdowntimes does not
                // read musicId, so the result matches the other slots.
                Countdowntimes(2);
                ImageControl.musicId = 2;
                if (Imagestime[2] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ImageControl.musicId = 3;
                Countdowntimes(3);
                if (Imagestime[3] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                Countdowntimes(4);
                ImageControl.musicId = 4;
                if (Imagestime[4] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            // Counts frames spent in the first chapter. Every other chapter slot is zeroed, so
            // returning to any of them later counts from 1 again.
            Zhtime[0]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 0)
                {
                    Zhtime[i] = 0;
                }
            }

            // Runs only on the first frame in this chapter. It resets Key_TheMusicImagesaaaaa,
            // calls the image, Switchsong, background and star refreshes, then fills the labels
            // with ids 0-4. Unlike the next three chapters, this refresh does not call
            // SettingPlayMusic.
            if (Zhtime[0] == 1)
            {
                PlayerPrefs.SetInt("Key_TheMusicImagesaaaaa", 0);

                ImageControl._instance.GotoZhangjies();
                StartCoroutine(Josnjiexis._instance.Switchsong());

                UIMainBGControl._instance.ShowTheScnensBG();

                StarNumControl._instance.ShowStars();

                for (int i = 0; i < Musicmames.Length; i++)
                {
                   
                    // With offset 0, each label shows Misicname at its own index.
                    string songName = Misicname[i];
                    // Either spelling of this one title is shown as the fixed shorter text; every
                    // other name is shown unchanged.
                    if (songName == "We Wish You A Merry Christmas " || songName == "We_Wish_You_A_Merry_Christmas")
                    {
                        songName = "Wish You A Merry Christmas";
                    }

                    Musicmames[i].text = songName;
                    // Authors use the same index, so each name and author label pair describes one
                    // song.
                    musicauthorname[i].text = musicZuozhe[i];
                }
                // Tab alpha marks the active chapter: index 0 gets alpha 1 and the rest get 0.48.
                for (int k = 0; k < zhangjieSizes.Length; k++)
                {
                    if (k == 0)
                    {
                        zhangjieSizes[k].color = new Color(255f, 255f, 255f, 1f);

                    }
                    else
                    {
                        zhangjieSizes[k].color = new Color(255f, 255f, 255f, 0.48f);
                    }
                }
            }
        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie2)
        {
            // Second chapter: slots map to ids 5-9, the offset being 5 × chapter index 1.
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                int i = 5;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                int i = 6;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                int i = 7;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                int i = 8;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                int i = 9;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            Zhtime[1]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 1)
                {
                    Zhtime[i] = 0;
                }
            }

            // On this chapter's first frame, SettingPlayMusic also runs and refreshes SetMusicTex
            // from whatever musicId holds at that point.
            if (Zhtime[1] == 1)
            {

                PlayerPrefs.SetInt("Key_TheMusicImagesaaaaa", 0);

                ImageControl._instance.GotoZhangjies();
                StartCoroutine(Josnjiexis._instance.Switchsong());

                SettingPlayMusic();

                UIMainBGControl._instance.ShowTheScnensBG();

                StarNumControl._instance.ShowStars();


                for (int i = 0; i < Musicmames.Length; i++)
                {
                    // Offset 5 selects this chapter's songs: label 0 shows Misicname[5] and label
                    // 4 shows Misicname[9].
                    Musicmames[i].text = Misicname[i + 5];
                    musicauthorname[i].text = musicZuozhe[i + 5];
                }

                // The active tab here is index 1.
                for (int k = 0; k < zhangjieSizes.Length; k++)
                {
                    if (k == 1)
                    {
                        zhangjieSizes[k].color = new Color(255f, 255f, 255f, 1f);

                    }
                    else
                    {
                        zhangjieSizes[k].color = new Color(255f, 255f, 255f, 0.48f); ;
                    }
                }
            }

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie3)
        {
            // In the third chapter the counter update comes before the song part. The song part
            // does not read Zhtime, so this order does not change the outcome.
            Zhtime[2]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 2)
                {
                    Zhtime[i] = 0;
                }
            }
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                // Ids 10-14 belong to this chapter.
                int i = 10;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                int i = 11;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                int i = 12;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                int i = 13;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                int i = 14;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            // This chapter's first-frame refresh also calls showMusicLock before the background
            // and stars.
            if (Zhtime[2] == 1)
            {

                PlayerPrefs.SetInt("Key_TheMusicImagesaaaaa", 0);

                ImageControl._instance.GotoZhangjies();
                StartCoroutine(Josnjiexis._instance.Switchsong());

                SettingPlayMusic();
                ImageControl._instance.showMusicLock();
                UIMainBGControl._instance.ShowTheScnensBG();
                StarNumControl._instance.ShowStars();

                for (int i = 0; i < Musicmames.Length; i++)
                {
                    // Offset 10: label 2 shows Misicname[12], the same song PlayWhatMusic takes
                    // from Musics[12] for the third slot.
                    Musicmames[i].text = Misicname[i + 10];
                    musicauthorname[i].text = musicZuozhe[i + 10];
                }
                for (int j = 0; j < zhangjieSizes.Length; j++)
                {
                    if (j == 2)
                    {
                        zhangjieSizes[j].color = new Color(255f, 255f, 255f, 1f);

                    }
                    else
                    {
                        // From this chapter on, inactive tabs use alpha 0.5 instead of 0.48.
                        zhangjieSizes[j].color = new Color(255f, 255f, 255f, 0.5f);
                    }
                }
            }


        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie4)
        {
            // Fourth chapter, ids 15-19. It follows the third chapter's refresh, including
            // showMusicLock, but updates the counter after the song part.
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                int i = 15;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                int i = 16;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                int i = 17;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                int i = 18;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                int i = 19;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            Zhtime[3]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 3)
                {
                    Zhtime[i] = 0;
                }
            }
            if (Zhtime[3] == 1)
            {

                PlayerPrefs.SetInt("Key_TheMusicImagesaaaaa", 0);

                ImageControl._instance.GotoZhangjies();
                StartCoroutine(Josnjiexis._instance.Switchsong());

                SettingPlayMusic();
                ImageControl._instance.showMusicLock();
                UIMainBGControl._instance.ShowTheScnensBG();
                StarNumControl._instance.ShowStars();
                for (int i = 0; i < Musicmames.Length; i++)
                {
                    // Offset 15 selects this chapter's names and authors.
                    Musicmames[i].text = Misicname[i + 15];
                    musicauthorname[i].text = musicZuozhe[i + 15];
                }
                for (int j = 0; j < zhangjieSizes.Length; j++)
                {
                    if (j == 3)
                    {
                        zhangjieSizes[j].color = new Color(255f, 255f, 255f, 1f);

                    }
                    else
                    {
                        zhangjieSizes[j].color = new Color(255f, 255f, 255f, 0.5f);
                    }
                }


            }
        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie5)
        {
            // Fifth chapter, ids 20-24.
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                int i = 20;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                int i = 21;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                int i = 22;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                int i = 23;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                int i = 24;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            Zhtime[4]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 4)
                {
                    Zhtime[i] = 0;
                }
            }
            // This refresh calls neither SettingPlayMusic nor showMusicLock.
            if (Zhtime[4] == 1)
            {

                PlayerPrefs.SetInt("Key_TheMusicImagesaaaaa", 0);

                ImageControl._instance.GotoZhangjies();
                StartCoroutine(Josnjiexis._instance.Switchsong());
                UIMainBGControl._instance.ShowTheScnensBG();
                StarNumControl._instance.ShowStars();
                for (int i = 0; i < Musicmames.Length; i++)
                {
                    // The click sound call sits inside the label loop, so it runs once per name
                    // label on the refresh frame.
                    Josnjiexis._instance.PlayClickSound();
                    Musicmames[i].text = Misicname[i + 20];
                    musicauthorname[i].text = musicZuozhe[i + 20];
                }
            }
                // This tab loop is outside the first-frame check, so the alphas are rewritten
                // every frame while this chapter is selected, with the same values each time.
                for (int j = 0; j < zhangjieSizes.Length; j++)
            {
                if (j == 4)
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 1f);

                }
                else
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 0.5f);
                }
            }
        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie6)
        {
            // Sixth chapter, ids 25-29, the last ids that fit Imagestime's 30 slots.
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                int i = 25;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                int i = 26;
                ImageControl.musicId = i;
                Countdowntimes(i);
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                int i = 27;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                int i = 28;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                int i = 29;
                Countdowntimes(i);
                ImageControl.musicId = i;
                if (Imagestime[i] == 1)
                {
                    PlayWhatMusic();

                    GetRanking._instance.ShowNoteBeastScore(ImageControl.musicId);
                    Josnjiexis._instance.PlayClickSound();
                    SettingPlayMusic();
                    StartCoroutine(Josnjiexis._instance.Switchsong());
                }
            }
            Zhtime[5]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 5)
                {
                    Zhtime[i] = 0;
                }
            }

            if (Zhtime[5] == 1)
            {

                PlayerPrefs.SetInt("Key_TheMusicImagesaaaaa", 0);

                ImageControl._instance.GotoZhangjies();
                StartCoroutine(Josnjiexis._instance.Switchsong());
                UIMainBGControl._instance.ShowTheScnensBG();
                StarNumControl._instance.ShowStars();
                for (int i = 0; i < Musicmames.Length; i++)
                {
                    // Offset 25: label 4 shows Misicname[29].
                    Musicmames[i].text = Misicname[i + 25];
                    musicauthorname[i].text = musicZuozhe[i + 25];
                }
            }

            // Runs every frame, as in the fifth chapter.
            for (int j = 0; j < zhangjieSizes.Length; j++)
            {
                if (j == 5)
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 1f);

                }
                else
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 0.5f);
                }
            }



        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie7)
        {

            // The seventh chapter has no song part in this method. It starts Switchsong, refreshes
            // the background and fills labels from offset 30 once, then rewrites tab alphas every
            // frame.
            Zhtime[6]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 6)
                {
                    Zhtime[i] = 0;
                }
            }

            if (Zhtime[6] == 1)
            {
                StartCoroutine(Josnjiexis._instance.Switchsong());
                UIMainBGControl._instance.ShowTheScnensBG();
                for (int i = 0; i < Musicmames.Length; i++)
                {
                    // Offset 30 needs at least 30 + Musicmames.Length entries in both Misicname
                    // and musicZuozhe.
                    Musicmames[i].text = Misicname[i + 30];
                    musicauthorname[i].text = musicZuozhe[i + 30];
                }
            }
            for (int j = 0; j < zhangjieSizes.Length; j++)
            {
                if (j == 6)
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 1f);

                }
                else
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 0.5f);
                }
            }
        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie8)
        {

            // Eighth chapter, the same shape as the seventh, with labels from offset 35.
            Zhtime[7]++;
            for (int i = 0; i < Zhtime.Length; i++)
            {
                if (i != 7)
                {
                    Zhtime[i] = 0;
                }
            }

            if (Zhtime[7] == 1)
            {
                StartCoroutine(Josnjiexis._instance.Switchsong());
                UIMainBGControl._instance.ShowTheScnensBG();
                for (int i = 0; i < Musicmames.Length; i++)
                {
                    Musicmames[i].text = Misicname[i + 35];
                    musicauthorname[i].text = musicZuozhe[i + 35];
                }
            }

            for (int j = 0; j < zhangjieSizes.Length; j++)
            {
                // Index 7 is active; if there are fewer than eight tab labels, no tab gets alpha
                // 1.
                if (j == 7)
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 1f);

                }
                else
                {
                    zhangjieSizes[j].color = new Color(255f, 255f, 255f, 0.5f);
                }
            }
        }

    }
  
    /// <summary>
    /// Loads and starts the two note tracks for the song saved by PlayWhatMusic, falling back to a
    /// fixed name when none is stored. Both "0_" and "1_" markers are cut, then each track's prefix
    /// is put back. "0_Serenade_in_D_minor" becomes "Serenade_in_D_minor", read as
    /// "song/0_Serenade_in_D_minor" and "song/1_Serenade_in_D_minor". Run it with StartCoroutine.
    /// </summary>
    public IEnumerator CreatMusicNote()
    {

        string MusicPlayStr = PlayerPrefs.GetString("Key_MusicPlayStr");
        if (string.IsNullOrEmpty(MusicPlayStr))
        {
            MusicPlayStr = "0_Serenade_in_D_minor";
        }
        // Replace removes every occurrence, so a "0_" or "1_" inside the name is cut as well as
        // the prefix.
        MusicPlayStr = MusicPlayStr.Replace("0_", string.Empty);
        MusicPlayStr = MusicPlayStr.Replace("1_", string.Empty);
        //调用Json调用方式 
        string jsonStr = Base64Any.AnyJson(
          
            "song/0_" + MusicPlayStr);
        string jsonStr1 = Base64Any.AnyJson(
           
            "song/1_" + MusicPlayStr);

        // Turns nested-array text into "@"-separated entries. '[["c4",250,false],["e4",0,true]]'
        // becomes '"c4",250,false@"e4",0,true', which splits into two "note,delay,flag" strings.
        // The quotes stay; Plays strips them.
        jsonStr = jsonStr.Replace("[[", string.Empty);
        jsonStr = jsonStr.Replace("]]", string.Empty);
        jsonStr = jsonStr.Replace("],[", "@");
        jsonStr = jsonStr.Replace("[", string.Empty);
        jsonStr = jsonStr.Replace("]", string.Empty);
        strList = jsonStr.Split('@');


        // The second track gets only the first three replacements, so lone brackets inside its
        // entries are not removed here.
        jsonStr1 = jsonStr1.Replace("[[", string.Empty);
        jsonStr1 = jsonStr1.Replace("]]", string.Empty);
        jsonStr1 = jsonStr1.Replace("],[", "@");
        strList = jsonStr.Split('@');
        strList1 = jsonStr1.Split('@');
        

        // Cleared before refilling so each call holds only the current song's entries.
        mList.Clear();
        mList1.Clear();
        for (int i = 0; i < strList.Length; i++)
        {
            mList.Add(strList[i]);
        }
        for (int i = 0; i < strList1.Length; i++)
        {
            mList1.Add(strList1[i]);
        }
        foreach (string item in mList)
        {

        }

        // One frame passes before both players start; they then run in parallel, each on its own
        // source and volume.
        yield return null;

        StartCoroutine(Plays());
        StartCoroutine(Plays2());
    }
    /// <summary>
    /// Steps through the first track. Each entry splits into a note name, a delay in milliseconds
    /// and a true/false flag. '"c4",250,false' plays every clip named c4 on Audios at volume 0.3,
    /// then waits 0.25 s. An entry with fewer than three fields or a non-numeric delay throws and
    /// ends the coroutine.
    /// </summary>
    public IEnumerator Plays()
    {
        for (int i = 0; i < strList.Length; i++)
        {
            string rawNote = strList[i].Split(',')[0];
            rawNote = rawNote.Replace("[[", string.Empty);
            rawNote = rawNote.Replace("]]", string.Empty);
            rawNote = rawNote.Replace("],[", "@");
            string note = rawNote.Replace("\"", string.Empty);


            // bool.Parse accepts only "true" or "false", in any case and with surrounding spaces;
            // anything else throws.
            bool issametime = bool.Parse(strList[i].Split(',')[2]);
            
            for (int j = 0; j < audioClip.Length; j++)
            {

                // Both branches play the matching clip with PlayOneShot at the same volume, so the
                // flag does not change what is heard. PlayOneShot lets successive notes overlap
                // rather than cut each other off.
                if (audioClip[j].name == (note) && issametime == false)
                {
                   
                    Audios.PlayOneShot(audioClip[j], 0.3f);
                  
                }
                else if (audioClip[j].name == (note) && issametime == true)
                {

                    Audios.PlayOneShot(audioClip[j], 0.3f);
                }
            }
           
            // Both branches wait the delay field times 0.001, so 1000 becomes one second.
            if (issametime == true)
            {
                yield return new WaitForSeconds(float.Parse(strList[i].Split(',')[1])*0.001f);
            }
            else
            {
                yield return new WaitForSeconds(float.Parse(strList[i].Split(',')[1]) * 0.001f);
            }
            // True only for the last entry, after its wait has finished.
            if (i >= strList.Length - 1)
            {
                Debug.Log("完");

            }

        }

        yield return null;
    }

   
    /// <summary>
    /// Steps through the second track like Plays does, but plays through Audios3 at volume 0.9, so
    /// the two tracks sound at once at different loudness.
    /// </summary>
    IEnumerator Plays2()
    {
        for (int i = 0; i < strList1.Length; i++)
        {
            string rawNote = strList1[i].Split(',')[0];
            rawNote = rawNote.Replace("[[", string.Empty);
            rawNote = rawNote.Replace("]]", string.Empty);
            rawNote = rawNote.Replace("],[", "@");
            string note = rawNote.Replace("\"", string.Empty);


            bool issametime = bool.Parse(strList1[i].Split(',')[2]);

            // A note written "##d3" is looked up as the clip "#d3"; all other names pass through
            // unchanged.
            note = note.Replace("##d3", "#d3");
            
            for (int j = 0; j < audioClip.Length; j++)
            {

                if (audioClip[j].name == (note) && issametime == false)
                {
                   
                    Audios3.PlayOneShot(audioClip[j], 0.9f);
                    
                }
                else if (audioClip[j].name == (note) && issametime == true)
                {
                  
                    Audios3.PlayOneShot(audioClip[j], 0.9f);
                }
            }
            // Unlike Plays, the wait is not split by the flag; it uses the same
            // milliseconds-to-seconds conversion.
            yield return new WaitForSeconds(float.Parse(strList1[i].Split(',')[1]) * 0.001f);
            if (i >= strList1.Length - 1)
            {
                Debug.Log("完");

            }
        }



    }


    /// <summary>
    /// Loads a clip from the pianoSound resource folder and plays it on Audios, replacing whatever
    /// clip Audios held. A missing resource or a non-clip asset makes the "as" cast give null.
    /// </summary>
    void PlayMusic(string musicPath)
    {
        //使用Resouce的API加载出资源 传入要加载资源的路径 
        AudioClip obj = Resources.Load("pianoSound/" + musicPath) as AudioClip;

        //获得资源后 赋值给音乐素材组件播放
        Audios.clip = obj;

        Audios.Play();

    }
    /// <summary>
    /// Turns the current chapter and image slot into a song choice and saves it. The flat id is
    /// chapter index × 5 + slot: chapter index 3 with the second slot stores Key_TheMusicID 16 and
    /// Key_TheMusicImages 1 and picks Musics[16]. Key_Inwhichchapter is written even if no slot
    /// matches; ThePlaymusicStr then keeps its last value, which is stored again.
    /// </summary>
    public void PlayWhatMusic()
    {
        if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie1)
        {
            // Chapter indices here are zero-based, the same values Start reads back to restore the
            // selection.
            Inwhichchapter = 0;

            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[0];
                ImageNum = 0;
                PlayerPrefs.SetInt("Key_TheMusicID", 0);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);

            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[1];
                ImageNum = 1;

                PlayerPrefs.SetInt("Key_TheMusicID", 1);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[2];
                ImageNum = 2;

                PlayerPrefs.SetInt("Key_TheMusicID", 2);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[3];
                ImageNum = 3;

                PlayerPrefs.SetInt("Key_TheMusicID", 3);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[4];
                ImageNum = 4;

                PlayerPrefs.SetInt("Key_TheMusicID", 4);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
           

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie2)
        {
            Inwhichchapter = 1;
      
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[5];
                ImageNum = 0;

                PlayerPrefs.SetInt("Key_TheMusicID", 5);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[6];
                ImageNum = 1;

                PlayerPrefs.SetInt("Key_TheMusicID", 6);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[7];
                ImageNum = 2;
                PlayerPrefs.SetInt("Key_TheMusicID", 7);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[8];
                ImageNum = 3;
                PlayerPrefs.SetInt("Key_TheMusicID", 8);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[9];
                ImageNum = 4;
                PlayerPrefs.SetInt("Key_TheMusicID", 9);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
           

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie3)
        {
            Inwhichchapter = 2;
          
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[10];
                ImageNum = 0;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 10);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[11];
                ImageNum = 1;
                
                PlayerPrefs.SetInt("Key_TheMusicID", 11);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[12];
                ImageNum = 2;
              
                PlayerPrefs.SetInt("Key_TheMusicID", 12);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[13];
                ImageNum = 3;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 13);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[14];
                ImageNum = 4;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 14);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
           

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie4)
        {
            Inwhichchapter = 3;
           
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[15];
                ImageNum = 0;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 15);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[16];
                ImageNum = 1;
                
                PlayerPrefs.SetInt("Key_TheMusicID", 16);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[17];
                ImageNum = 2;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 17);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[18];
                ImageNum = 3;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 18);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[19];
                ImageNum = 4;
                
                PlayerPrefs.SetInt("Key_TheMusicID", 19);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie5)
        {
            Inwhichchapter = 4;
           
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[20];
                ImageNum = 0;
                PlayerPrefs.SetInt("Key_TheMusicID", 20);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[21];
                ImageNum = 1;
                
                PlayerPrefs.SetInt("Key_TheMusicID", 21);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[22];
                ImageNum = 2;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 22);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[23];
                ImageNum = 3;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 23);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[24];
                ImageNum = 4;
                
                PlayerPrefs.SetInt("Key_TheMusicID", 24);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie6)
        {
            Inwhichchapter = 5;
            
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[25];
                PlayerPrefs.SetInt("Key_TheMusicID", 25);
                ImageNum = 0;
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[26];
                ImageNum = 1;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 26);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[27];
                ImageNum = 2;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 27);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[28];
                ImageNum = 3;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 28);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[29];
                ImageNum = 4;
               
                PlayerPrefs.SetInt("Key_TheMusicID", 29);
                PlayerPrefs.SetInt("Key_TheMusicImages", ImageNum);
            }

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie7)
        {
            // The last two chapters write the slot preference directly and leave ImageNum as it
            // was.
            Inwhichchapter = 6;
            
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[30];
                PlayerPrefs.SetInt("Key_TheMusicID", 30);
                PlayerPrefs.SetInt("Key_TheMusicImages", 0);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[31];
                PlayerPrefs.SetInt("Key_TheMusicImages", 1);
                PlayerPrefs.SetInt("Key_TheMusicID", 31);
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[32];
                PlayerPrefs.SetInt("Key_TheMusicImages", 2);
                PlayerPrefs.SetInt("Key_TheMusicID", 32);
               
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[33];
                PlayerPrefs.SetInt("Key_TheMusicImages", 3);
                PlayerPrefs.SetInt("Key_TheMusicID", 33);
                
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[34];
                PlayerPrefs.SetInt("Key_TheMusicImages", 4);
                PlayerPrefs.SetInt("Key_TheMusicID", 34);
               
            }

        }
        else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie8)
        {
            Inwhichchapter = 7;
          
            PlayerPrefs.SetInt("Key_Inwhichchapter", Inwhichchapter);
            if (ImagesEmum._instance.theImages == TheImages.Images1)
            {
                ThePlaymusicStr = Musics[35];
                PlayerPrefs.SetInt("Key_TheMusicImages", 0);
                PlayerPrefs.SetInt("Key_TheMusicID", 35);
               
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images2)
            {
                ThePlaymusicStr = Musics[36];
                PlayerPrefs.SetInt("Key_TheMusicImages", 1);
                PlayerPrefs.SetInt("Key_TheMusicID", 36);
                
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images3)
            {
                ThePlaymusicStr = Musics[37];
                PlayerPrefs.SetInt("Key_TheMusicImages", 2);
                PlayerPrefs.SetInt("Key_TheMusicID", 37);
               
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images4)
            {
                ThePlaymusicStr = Musics[38];
                PlayerPrefs.SetInt("Key_TheMusicImages", 3);
                PlayerPrefs.SetInt("Key_TheMusicID", 38);
                
            }
            else if (ImagesEmum._instance.theImages == TheImages.Images5)
            {
                ThePlaymusicStr = Musics[39];
                PlayerPrefs.SetInt("Key_TheMusicImages", 4);
                PlayerPrefs.SetInt("Key_TheMusicID", 39);
              
            }

        }
        // Saved so CreatMusicNote can rebuild the track paths from it later.
        PlayerPrefs.SetString("Key_MusicPlayStr", ThePlaymusicStr);

        string Str = ThePlaymusicStr.Replace("0_", string.Empty);
        Str = Str.Replace("1_", string.Empty);
        Str = Str.Replace("_2", string.Empty);
        Str = Str.Replace("_0", string.Empty);
        Str = Str.Replace("_1", string.Empty);
        // Reads the id back from PlayerPrefs rather than from a field, so it passes the id just
        // written, or the previous one when no slot matched.
        ImageControl._instance.IsShowNameAndScore(PlayerPrefs.GetInt("Key_TheMusicID"));
    }

    /// <summary>
    /// Resets timeplay and copies the raw name at index ImageControl.musicId into SetMusicTex; with
    /// musicId 12 it takes Musics[12]. The loop matches at most one index, so an id outside Musics
    /// leaves SetMusicTex unchanged.
    /// </summary>
    public void  SettingPlayMusic()
    {
        timeplay = 0;
        for (int i = 0; i < Musics.Length; i++)
        {
            if (i == ImageControl.musicId)
            {
                SetMusicTex = Musics[i];
            }
        }
    }
}
