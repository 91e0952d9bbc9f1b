/*
 * Keeps the running score and shows it in the attached Text. It fills a progress slider and up to
 * three stars by comparing the score with a ceiling computed from the note total. Scorecontrol and
 * PrefectScorecontrol add combo-scaled points. Update computes the ceiling once, on its tenth
 * frame, and refreshes the ratio every seventh frame, so Totelnote must be set before that tenth
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreNum : MonoBehaviour
{
    public Slider Eatnoteslid;
    public static Text text;      
    /// <summary>
    /// Static counters outlive this object; Start and StopGame set Scorenum back to 0.
    /// </summary>
    public static int Scorenum=0; 
    public static int Prefectnums=0; 
    public static int NiceNum=0; 
    [HideInInspector] public int Totelnote=0; 
    [HideInInspector] public int NowNote=0; 
    public static ScoreNum _instance = null;
    
    private float ShowNotetime;
    private float nexttime = 0.5f;
    [HideInInspector]
    public float totelrote=0;
    public float baifenbikk = 0;
    public GameObject[] HideStar;
    public GameObject[] ShowStar;
    private int endnum;
    public GameObject Full;
    private void Awake()
    {
        _instance = this;
        text = GetComponent<Text>();
        text.text=Scorenum.ToString();
    }
    private void Start()
    {
        baifenbikk = 0;
        Scorenum = 0;
        NowNote = 0;
        Eatnoteslid.value = 0;
        totelrote = 0;
    }
    /// <summary>
    /// Combo 10 to 100 adds twice the whole tens, so combo 37 gives 2*3 = 6. Above 100 it adds a
    /// flat 20; below 10 it adds 2.
    /// </summary>
    public void Scorecontrol()
    {
        if (TheScoreHp._instance.ComboNum >= 10 && TheScoreHp._instance.ComboNum <= 100)
        {
            Scorenum += 2*(int)(TheScoreHp._instance.ComboNum/10f);
        }else if (TheScoreHp._instance.ComboNum>100)
        {
            Scorenum += 20;
        }
        else
        {
            Scorenum += 2;
        }
        text.text = Scorenum.ToString();
    }
    /// <summary>
    /// Perfect hits use the same tiers times 3: combo 37 gives 9, over 100 gives 30, and below 10
    /// gives 3.
    /// </summary>
    public void PrefectScorecontrol()
    {
        if (TheScoreHp._instance.ComboNum >= 10 && TheScoreHp._instance.ComboNum <= 100)
        {
            Scorenum += 3 * (int)(TheScoreHp._instance.ComboNum/10f);
        }else if (TheScoreHp._instance.ComboNum>100)
        {
            Scorenum += 30;
        }
        else
        {
            Scorenum += 3;
        }
        text.text=Scorenum.ToString();
    }

    int times=0;
    int barFrames;
    int a1;
    void Update()
    {
        times++;
        // Runs once; the ceiling is then cut to 60%, so 0.6 of the ideal score fills the bar.
        // Example: 25 notes give 90, trimmed to 54.
        if (times==10)
        {
            Calculatedresults(Totelnote);
            endnum = (int)(endnum * 0.6f);
        }
        ShowNotetime+= Time.deltaTime;
        if (ShowNotetime >= nexttime)
        {
            ShowNotetime = nexttime;
        }
        if (Time.frameCount % 7 ==0)
        {
            baifenbikk = Scorenum/(float)endnum;
        }
        // Any score above 0 but under 5% still shows the bar at 0.05 and turns Full on.
        if (baifenbikk>0.05f)
        {
            barFrames++;
            a1 = 0;
           Eatnoteslid.value = baifenbikk;
        }
        else if(baifenbikk > 0.00001f&&baifenbikk<0.05f)
        {
            Full.SetActive(true);
            Eatnoteslid.value = 0.05f;
        }
        else if(baifenbikk <= 0)
        {
           Eatnoteslid.value = 0;
            Full.SetActive(false);
        }
        ShowNotetime = 0;
        totelrote = baifenbikk;
        if (Time.frameCount % 7 == 0)
        {
            ShowStars();
        }
    }
    /// <summary>
    /// Stars light at 25%, 58% and 99% of the ceiling; below 25% the stars keep whatever state they
    /// had.
    /// </summary>
    void ShowStars()
    {
        if (baifenbikk >= 0.25f && baifenbikk < 0.58f)
        {
            ShowStar[0].SetActive(true);
            ShowStar[1].SetActive(false);
            ShowStar[2].SetActive(false);
        }else if (baifenbikk >= 0.58f && baifenbikk < 0.99f)
        {
            ShowStar[0].SetActive(true);
            ShowStar[1].SetActive(true);
            ShowStar[2].SetActive(false);
        }else if (baifenbikk >= 0.99f)
        {
            ShowStar[0].SetActive(true);
            ShowStar[1].SetActive(true);
            ShowStar[2].SetActive(true);
        }
    }
    /// <summary>
    /// Builds the ceiling note by note: 3 for each of the first 10, then 3 times the index's whole
    /// tens, capped at 30 from index 100 on. These are the perfect-hit tiers with the index taken
    /// as the combo. Example for 25 notes: 30 + 30 + 30 = 90. Results add to endnum, so a second
    /// call would add on top.
    /// </summary>
    void Calculatedresults(int totel)
    {
        for (int i = 0; i < totel; i++)
        {
            if (i<10)
            {
                endnum += 3; 
            }
            else if  (i >= 10)
            {
                endnum += 3 * Mathf.Min(i / 10, 10);
            }
        }
    }
}
