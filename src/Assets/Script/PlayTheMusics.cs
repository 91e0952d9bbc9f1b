/*
 * Plays a two-handed song from note lists and tracks its progress and end. Start turns the
 * right-hand and left-hand note files into arrays of "note,delay,flag" records and counts the
 * scoring notes. PlayerScenePlays and PlayLeft then step through these arrays with delays in
 * milliseconds, sending each note through Getstr to a one-shot clip on Audio2. Both coroutines
 * resume from their saved counters. The end sequence in OverPuaseMusic runs only after both hands
 * have reached their last record.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayTheMusics : MonoBehaviour {

    //单例
    public static PlayTheMusics _instance = null;
    private string[] Musics;
    private string[] Misicname;
    
    private string[] strList;
    int num;
    string[] str2;
    public AudioClip[] musicclup;

    public GameObject Audio2obj;
    public AudioSource Audio2;

    public AudioSource Audio1;

    private List<string> Ag;
    //第一个时间
    float firstime;
    float scendtime;
    float _dt;
    bool issametime = false;
    bool isstop = false;

    /// <summary>
    /// Static progress fraction of the right-hand song, updated once per note.
    /// </summary>
    public static float Baifenbinum;

    private float NowMusicnum;

    private bool isover = false;

    private bool isover2 = false;

    private float times;
    private float times1;
    private int Count;


    private float _dtx;
    private float firstimex;
    private float scendtimex;
    private bool issamex;
    private int totelnotex;
    private float AllTotel;


    //第二

    string[] strList1;
    float firstime1;
    float scendtime1;
    float _dt1;
    bool issametime1 = false;
    bool isstop1 = false;
    private int Conut2;

    void Awake()
    {
        _instance = this;
    }
    void Start()
    {

        isover = false;
        isover2 = false;

        Baifenbinum = 0;

		JiexiTxt();
        //右边的音乐
        string rightMusic = PlayerPrefs.GetString("Key_MusicPlayStr");
        // An empty stored key falls back to the default song. The 0_ and 1_ prefixes are removed
        // anywhere in the name, and each hand's prefix is added back when its file is loaded.
        if (string.IsNullOrEmpty(rightMusic))
        {
            rightMusic = "0_Serenade_in_D_minor";
        }
        rightMusic = rightMusic.Replace("0_", string.Empty);
        rightMusic= rightMusic.Replace("1_", string.Empty);
        string rightNotes = Base64Any.AnyJson("song/1_" + rightMusic);
        // Flattens the nested array text into records separated by @. Example:
        // [["C4","250","false"],["D4","0","true"]] becomes c4,250,false@d4,0,true.
        rightNotes = rightNotes.Replace("[[", string.Empty);
        rightNotes = rightNotes.Replace("]]", string.Empty);
        rightNotes = rightNotes.Replace("],[", "@");
        rightNotes = rightNotes.Replace("\"", string.Empty);
        rightNotes = rightNotes.Replace("[", string.Empty);
        rightNotes = rightNotes.ToLower();
        // Sharp markers in octave 3 are rewritten to the m suffix, which Getstr reads as the next
        // semitone.
        rightNotes = rightNotes.Replace("##a3", "a3m");
        rightNotes = rightNotes.Replace("##b3", "b3m");
        rightNotes = rightNotes.Replace("##c3", "c3m");
        rightNotes = rightNotes.Replace("##d3", "d3m");
        rightNotes = rightNotes.Replace("##e3", "e3m");
        rightNotes = rightNotes.Replace("##g3", "g3m");
        rightNotes = rightNotes.Replace("##f3", "f3m");
        strList = rightNotes.Split('@');

        //左边的音乐
        string leftNotes = Base64Any.AnyJson("song/0_" + rightMusic);
        leftNotes = leftNotes.Replace("[[", string.Empty);
        leftNotes = leftNotes.Replace("]]", string.Empty);
        leftNotes = leftNotes.Replace("],[", "@");
        leftNotes = leftNotes.Replace("\"", string.Empty);
        leftNotes = leftNotes.Replace("[", string.Empty);
        leftNotes = leftNotes.ToLower();
        leftNotes = leftNotes.Replace("##a3", "a3m");
        leftNotes = leftNotes.Replace("##b3", "b3m");
        leftNotes = leftNotes.Replace("##c3", "c3m");
        leftNotes = leftNotes.Replace("##d3", "d3m");
        leftNotes = leftNotes.Replace("##e3", "e3m");
        leftNotes = leftNotes.Replace("##g3", "g3m");
        leftNotes = leftNotes.Replace("##f3", "f3m");
        strList1 = leftNotes.Split('@');
        // This must run after strList is filled; it reads only the right-hand list.
        TotelNoteNum();

    }
    public IEnumerator OverPuaseMusic()
    {
        // Each hand starts this on its last note, and only the second call passes. Clearing both
        // flags first stops the sequence from running twice.
        if (isover && isover2)
        {
            isover = isover2 = false;
            yield return new WaitForSeconds(0.2f);

            // Reports level completion to analytics under a name built from the stored music id,
            // then hands off to the score screen. Audio stops two seconds later.
            Umeng.GA.FinishLevel("Level Play");
            int GetMusicId = PlayerPrefs.GetInt("Key_TheMusicID");
            string eventName="PlayerFlish"+GetMusicId+"level";
            Umeng.Analytics.Event(eventName);
            Umeng.GA.FinishLevel(eventName);
                TheScoreHp._instance.GotoEnd();
            yield return new WaitForSeconds(2);
            Audio2.Pause();
            Audio2.Stop();
            Audio2.enabled = false;
            Audio2obj.SetActive(false);
        }
    }

    public void JiexiTxt()
    {
        // Expects a comma-separated Musicname text resource. Misicname holds the same entries with
        // every space removed.
        string names = Resources.Load("Musicname").ToString();
        Musics = names.Split(',');
        string namesNoSpaces = names.Replace(" ", string.Empty);
        Misicname = namesNoSpaces.Split(',');
        for (int i=0;i<Misicname.Length;i++)
        {
        }
    }

    public void JosnJiexi()
    {
        StartCoroutine(PlayerScenePlays());
    }

    // Update is called once per frame
    void Update()
    {
        times += Time.deltaTime;
        // Both timers are clamped at 0.5 seconds.
        if (times >= 0.5f)
        {
            times = 0.5f;
        }
        times1 += Time.deltaTime;
        if (times1 >= 0.5f)
        {
            times1 = 0.5f;
        }
    }

	public System.Collections.IEnumerator PlayerScenePlays()
	{
        if (StopGame._instance.IstheStopGame==false&& TheScoreHp._instance.IsDeathToRes==false
            && TheScoreHp._instance.IsResPlayer == false)
        {
            for (int i = 0; i < strList.Length; i++)
            {
                if (StopGame._instance.IstheStopGame==false && TheScoreHp._instance.IsDeathToRes==false
            && TheScoreHp._instance.IsResPlayer == false)
                {
                    // Count overwrites the loop index and persists between runs, so restarting
                    // resumes after the last played note. Once any stop condition becomes true,
                    // the remaining iterations pass without yielding and the coroutine ends, with
                    // Count still pointing at the next unplayed record.
                    i = Count;
                    string note = strList[i].Split(',')[0];
                    // Each wait uses the delay stored by the previous record, so a record's delay
                    // applies before the next note. After a simultaneous flag, scendtime was just
                    // set to firstime, so the wait is zero. Example: c4,250,false followed by
                    // d4,500,false plays c4 at once and d4 0.25 seconds later.
                    scendtime = firstime;
                    if (issametime)
                    {
                        _dt = firstime - scendtime;
                        yield return new WaitForSeconds(_dt * 0.001f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(firstime * 0.001f);
                    }
                    firstime = float.Parse(strList[i].Split(',')[1]);
                    issametime = bool.Parse(strList[i].Split(',')[2]);

                    Getstr(note, 0);
                    // Progress is the number of notes played over the total, plus 0.01 once the
                    // previous value has passed one half. Example: NowMusicnum 60 of 100 records,
                    // with a previous value above 0.5, gives 0.61.
                    if (Baifenbinum > 0.5f)
                    {
                        Baifenbinum = NowMusicnum / strList.Length + 0.01f;
                    }
                    else
                    {
                        Baifenbinum = NowMusicnum / strList.Length;
                    }
                    NowMusicnum++;
                    if (i == strList.Length - 1)
                    {
                        isover = true;


                        StartCoroutine("OverPuaseMusic");
                    }
                    Count++;
                }
            }
        }

		yield return null;
	}

       void TotelNoteNum()
       {
        // Counts scoring notes from the gaps between records, where each pass sees the previous
        // record's delay and the first pass sees 0. A gap of 299 ms or more counts one note.
        // Shorter gaps accumulate and count one note each time the total reaches 600, which then
        // resets to 0. Example: gaps of 250, 250 and 250 give totals 250, 500 and 750, so one note
        // is counted.
        for (int i = 0; i < strList.Length; i++)
        {
            string note = strList[i].Split(',')[0];
            scendtimex = firstimex;
            if (issamex)
            {
                // scendtimex was just set to firstimex, so _dtx is 0 and a simultaneous record
                // adds nothing.
                _dtx = firstimex - scendtimex;
                if (_dtx >= 299)
                {
                    totelnotex++;
                }
                else if(_dtx<299&&!issametime)
                {
                    AllTotel += _dtx;
                    if (AllTotel>=600)
                    {
                        totelnotex++;
                        AllTotel =0;
                    }
                }
            }
            else
            {
                if (firstimex>=299)
                {
                    totelnotex++;
                }else if (firstimex < 299 && !issametime)
                {
                    AllTotel += firstimex;
                    if (AllTotel >= 600)
                    {
                        totelnotex++;
                        AllTotel = 0;
                    }
                }
                
            }
            firstimex  = float.Parse(strList[i].Split(',')[1]);
            issamex = bool.Parse(strList[i].Split(',')[2]);

          
        }
        // The count becomes ScoreNum's note total.
        ScoreNum._instance. Totelnote = totelnotex;
        }
     
    public  void PlayLeftMusic()
    {
        StartCoroutine(PlayLeft());
    }

    IEnumerator PlayLeft()
    {
        if (StopGame._instance.IstheStopGame==false&& TheScoreHp._instance.IsDeathToRes==false)
        {
            for (int i=0;i<strList1.Length;i++)
            {
                if (StopGame._instance.IstheStopGame==false&& TheScoreHp._instance.IsDeathToRes==false
            && TheScoreHp._instance.IsResPlayer == false)
                {
                    // Uses the same resume scheme as the right hand, with Conut2 as the counter.
                    i = Conut2;
                    string note = strList1[i].Split(',')[0];
                    if (issametime1)
                    {
                        _dt1 = firstime1 - scendtime1;
                        yield return new WaitForSeconds(_dt1 * 0.001f);
                    }
                    else
                    {
                        yield return new WaitForSeconds(firstime1 * 0.001f);
                    }
                    firstime1 = float.Parse(strList1[i].Split(',')[1]);
                    issametime1 = bool.Parse(strList1[i].Split(',')[2]);

                    Getstr(note, 1);
                    // This is set after the wait, so the next simultaneous record waits zero
                    // seconds.
                    scendtime1 = firstime1;
                    if(i==strList1.Length-1)
                    {
                        isover2 = true;


                        StartCoroutine("OverPuaseMusic");
                    }
                    Conut2++;
                }
            }
        }
        yield return null;
    }

    void Getstr(string note, int side)
    {
        // Maps a note name to a pitch number: 12 times (octave + 1), where the octave runs from -1
        // to 9, plus the note's position in the 12-name scale. Example: c4 gives 5*12+0 = 60, and
        // a3m gives 4*12+10 = 58. A name that matches nothing plays nothing.
        for (int i = -1; i <= 9; i++)
        {
            string[] scale = new string[]{
               "c"+i,"c"+i+"m",
             "d"+i,"d"+i+"m","e"+i,"f"+i,"f"+i+"m","g"+i,"g"+i+"m","a"+i,"a"+i+"m","b"+i
            };
            for (int j = 0; j < 12; j++)
            {
                if (note == scale[j])
                {
                    // num is shared between calls. StartCoroutine runs the player at once up to
                    // its first yield, so num is read before the next note can overwrite it.
                    num = (i + 1) * 12 + j;
                    if (side==0)
                    {
                        StartCoroutine(PlayTheMusicClup());
                    }else
                    {
                        StartCoroutine(PlayLeftMusicClup());
                    }
                    break;
                }
            }
        }
    }

    private IEnumerator PlayTheMusicClup()
    {
        if (StopGame._instance.IstheStopGame==false && TheScoreHp._instance.IsDeathToRes==false && TheScoreHp._instance.IsResPlayer == false)
        {

            for (int i = 0; i < musicclup.Length; i++)

            {
                // The clip index is the pitch minus 20, so c4 plays musicclup[40]. Pitches below
                // 20 or past the array's end play nothing.
                if (i == num - 20)
                {
                    // The right hand plays at volume 0.8 and the left at 0.4, both through the
                    // same source.
                    Audio2.Play();
                    Audio2.PlayOneShot(musicclup[i],0.8f);
                    yield return new WaitForSeconds(firstime);
                }
            }
        }
      
    }

    private IEnumerator PlayLeftMusicClup()
    {
        if (StopGame._instance.IstheStopGame==false && TheScoreHp._instance.IsDeathToRes == false && TheScoreHp._instance.IsResPlayer == false)
        {
        for (int i = 0; i < musicclup.Length; i++)

        {
            if (i == num - 20)
            {
                Audio2.Play();
				Audio2.PlayOneShot(musicclup[i],0.4f);
                yield return new WaitForSeconds(firstime1);
            }
        }
        }
    }

    public IEnumerator SwpanEnemy()
    {

        yield return null;
    }

    void GotoEnd()
    {

        TheScoreHp._instance.GameOvers();

    }

 
}
