/*
 * Copies the song's progress fraction, PlayTheMusics.Baifenbinum, into a Slider and a percent
 * label at most every 0.1 s. Updates pause while a resurrection, a pause or a post-death state is
 * flagged, and the Full object is shown only while progress is above 0.04.
 */
using UnityEngine;
using DG.Tweening;

using UnityEngine.UI;

public class TheScoreRun : MonoBehaviour
{
    public static float ScroeLu;
   public static TheScoreRun _instance=null;
    [HideInInspector]
    private Slider scrollbarsma;
    public Text Baifenbitex;
    public GameObject Full;
	// Use this for initialization
	void Start ()
	{
	    _instance = this;
	    scrollbarsma = transform.GetComponent<Slider>();
	    Baifenbitex.text = "0 %";
        scrollbarsma.value = 0;
	    Baifenbitex.text = 0.ToString("f0") +" %";
	    scrollbarsma.value = 0;
	}
    private int lowFrames;
    private int highFrames;
    public void Update()
    {
	    
        // The frame counters act only on the first frame of each side, so Full is switched once
        // per crossing of 0.04 and not on every frame.
        if (scrollbarsma.value <= 0.04f )
        {

            lowFrames++;
            highFrames = 0;
            if (lowFrames==1)
            {
                Full.SetActive(false);
            }
        }
        else
        {
           
            lowFrames = 0;
            highFrames ++;
            if (highFrames == 1)
            {
                Full.SetActive(true);
            }
        }
        times += Time.deltaTime;
        if (times>=0.1f&&!TheScoreHp._instance.IsResPlayer&&!StopGame._instance.IstheStopGame&&!TheScoreHp._instance.IsDeathToRes)
        {
          
            // Clamped to 1 before display; for example, 0.456 shows "46 %".
            if (PlayTheMusics.Baifenbinum>=1f)
            {
                PlayTheMusics.Baifenbinum = 1;
            }
            times = 0;
            scrollbarsma.value = PlayTheMusics.Baifenbinum;
            Baifenbitex.text = (PlayTheMusics.Baifenbinum*100).ToString("f0") +  " %";
        }

    }
    private float times;

    public void ToZero()
    {
        scrollbarsma.value = 0f;
    }
}
