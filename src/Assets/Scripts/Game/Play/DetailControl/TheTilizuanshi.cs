/*
 * Keeps two saved integers, tili and zuanshi, plus a countdown tilitimer1 in PlayerPrefs, shows
 * them in three Text fields, and adds one tili per 180 seconds until Toteltili is reached. Start
 * loads the saved values, redraws, and runs Offlinephysical, which turns the seconds since the
 * saved "lastTime" stamp into tili and countdown changes and then restamps the time. Update reruns
 * that settlement once a second and, through UpdateTili, ticks the countdown down once per elapsed
 * second. SaveNum writes all three values back and redraws; the fields are static, so other
 * scripts can change them and call SaveNum through _instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;
using LitJson;
using DG.Tweening;

//来源界面ui 面板
public class TheTilizuanshi : MonoBehaviour
{
	public static TheTilizuanshi _instance;
	public static int zuanshi;
	public static int tili;
	/// <summary>
	/// Index 0 shows tili/Toteltili, index 1 shows zuanshi, and index 2 shows the countdown as
	/// mm:ss and is disabled while tili is at or above Toteltili.
	/// </summary>
	public Text[] Showzuanshitili;
	public Button[] Addzuanshitili;
	/// <summary>
	/// Seconds left until the next tili point; Start overwrites this default with the saved value.
	/// </summary>
	public static int tilitimer1 = 180;
	public static int Toteltili=15;
	private float timers;
	private float timers2;
	public GameObject Shopobj;
	public Text text3;
	DateTime time1;
	public GameObject Lessages;

	/// <summary>
	/// Seconds elapsed since "lastTime", spent in 180-second steps by Offlinephysical.
	/// </summary>
	int secones;
	float refreshTimer;
	int aaaa;
	int bbbb;

	/// <summary>
	/// One-second accumulator for the live countdown in UpdateTili.
	/// </summary>
	private float intervalTime = 1;

	// Use this for initialization
	void Start ()
	{

		_instance = this;

		tili = PlayerPrefs.GetInt ("Key_tili");

		zuanshi = PlayerPrefs.GetInt ("Key_zuanshi");
			
		// A tili of 10000 or more blanks the count and shows Lessages instead.
		if (tili >= 10000) {
           
			Showzuanshitili [0].text = string.Empty;
			Lessages.SetActive (true);
            Showzuanshitili[2].enabled=false;
		} else {
           
			Showzuanshitili [0].text = tili.ToString () + "" + "/" + Toteltili.ToString ();
			Lessages.SetActive (false);
             Showzuanshitili[2].enabled=true;
		}
         if(tili>=Toteltili)
        {
               Showzuanshitili[2].enabled=false; 
        }
        else    Showzuanshitili[2].enabled=true;          
		Showzuanshitili [1].text = zuanshi.ToString ();
		tilitimer1 = PlayerPrefs.GetInt ("Key_tilitimer1");

		SaveNum ();	

        Offlinephysical();
        
        Umeng.GA.StartLevel("Level Setting");

	}

	void Offlinephysical(){
        if(tili>=Toteltili)
        {
               Showzuanshitili[2].enabled=false; 
        }
        else    Showzuanshitili[2].enabled=true;  
		//获取离线时间结算得到的离线增加的体力

		TimeSpan away = DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));

		// Whole elapsed seconds, e.g. 1 day 2 h 3 min 4 s gives 86400 + 7200 + 180 + 4 = 93784.
		secones=away.Seconds+away.Minutes*60+away.Hours*3600+away.Days*3600*24;
        
        tilitimer1=PlayerPrefs.GetInt("Key_tilitimer1");
          // Each pass grants at most one point, so one call adds at most Toteltili points; tili is
          // reread from prefs because SaveNum has just stored it.
          for (int i = 0; i <Toteltili; i++)
		{
        tili=PlayerPrefs.GetInt("Key_tili");
       
        if(tili<Toteltili)
        {

            if(tili>=Toteltili)
		    {
               Showzuanshitili[2].enabled=false; 
            }
            else    Showzuanshitili[2].enabled=true; 

            if(tili<Toteltili)
            {
                 // A full 180-second step grants a point without touching the countdown.
                 if(secones>=180)
                 {
                     secones-=180;
				     tili+=1;					
					 SaveNum ();
				    Showzuanshitili [0].text = tili.ToString () + "" + "/" + Toteltili.ToString ();
                 }
                 else if((secones<180))
                 {

                     text3.text+="体力小于15+时间间隔小于180:"+tili.ToString()+"\n";

                     // Leftover time under 180 s is taken from the countdown, e.g. tilitimer1 100
                     // and secones 40 leave 60.
                     if(tilitimer1-secones>=0)
                     {
                        tilitimer1 -=secones;
					    secones=0;
					    PlayerPrefs.SetInt ("Key_tilitimer1", tilitimer1);
					    Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);
                     }else

			        {
					// The leftover outruns the countdown: with tilitimer1 50 and secones 120,
					// remain is -70, a point is granted and the new countdown is 180 - 70 = 110.
					int remain=tilitimer1-secones; 
                    secones=0;
					tili+=1;					
					SaveNum ();
                    tilitimer1=180+remain;
					PlayerPrefs.SetInt ("Key_tilitimer1", tilitimer1);
					Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);

				   }
			   
        }

            }
        }
        
        }
        // At the cap the countdown is reset to 180 and its text is hidden.
        if(tili>=Toteltili){
        	secones=0;
			PlayerPrefs.SetInt ("Key_tilitimer1", 180);
            tilitimer1=PlayerPrefs.GetInt("Key_tilitimer1"); 
             Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);
            if(tili>=Toteltili)
		    {
               Showzuanshitili[2].enabled=false; 
            }
            else    Showzuanshitili[2].enabled=true;
        }

        // Restamping the time means the next call counts only the seconds since this one.
        GetofflineTime();

	}

	void  GetofflineTime(){
		DateTime dt=DateTime.Now;
		PlayerPrefs.SetString ("lastTime",dt.ToString());

	}

	void Update ()
	{
		// Runs the settlement about once per second rather than every frame.
		refreshTimer += Time.deltaTime;
		if (refreshTimer >= 1) {
           
			refreshTimer = 0;
			Offlinephysical ();
		}



		UpdateTili ();

	}

    /// <summary>
    /// Both pause and resume run the same settlement.
    /// </summary>
    void OnApplicationPause(bool focus){
    if(focus)
    {
	 Offlinephysical();
    }else
    {
     Offlinephysical();
    }
 
  }


	void UpdateTili(){


        

        // Rereading the saved value each frame picks up changes stored by other code.
        tili=PlayerPrefs.GetInt("Key_tili");
       
		// When the countdown is spent below the cap, one point is granted and the countdown
		// restarts at 180.
		if(tili<Toteltili&&tilitimer1==0){
			tilitimer1=180;
			tili++;
			GetofflineTime();
			SaveNum ();
        }
		if (tilitimer1 > 0 && tili < Toteltili) {		
			intervalTime-=Time.deltaTime;
			if(intervalTime<=0) {
				// Adding 1 keeps the overshoot, e.g. -0.02 becomes 0.98, so ticks stay one second
				// apart.
				intervalTime = intervalTime + 1;
				tilitimer1 -= 1;					
				Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);
			}
		}
		if (tilitimer1 == 0 && tili > Toteltili) {
			tilitimer1 = 180;		

			Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);


		}
	}
	/// <summary>
	/// Redraws all three texts from the current fields without saving.
	/// </summary>
	void ShowTexts(){
		if (tili >= 10000) {

			Showzuanshitili [0].text = string.Empty;	
			Lessages.SetActive (true);
		
		} else {
		
			Showzuanshitili [0].text = tili.ToString()+""+"/" + Toteltili.ToString();
			Lessages.SetActive (false);

		}
		Showzuanshitili [1].text = zuanshi.ToString ();
		Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);
	}

	public void SaveNum ()
	{
		PlayerPrefs.SetInt ("Key_zuanshi", zuanshi);
		PlayerPrefs.SetInt ("Key_tili", tili);
		PlayerPrefs.SetInt ("Key_tilitimer1", tilitimer1);
		
     		// Below 10000 the countdown text is enabled even at the cap; Offlinephysical and
     		// GetNum reapply the cap check.
     		if (tili >= 10000) {
				Showzuanshitili [0].text = string.Empty;						
				Lessages.SetActive (true);
                 Showzuanshitili[2].enabled=false;                
			} else {
                Showzuanshitili [0].text = tili.ToString ()+"" + "/" + Toteltili.ToString ();
				Lessages.SetActive (false);
                 Showzuanshitili[2].enabled=true;
			}
		zuanshi = PlayerPrefs.GetInt ("Key_zuanshi");
		Showzuanshitili [1].text = zuanshi.ToString ();
	// Any exception from UpdateDate is ignored; the PlayerPrefs writes above have already
	// happened.
	try
		{
			JsonDate._instance.UpdateDate();
		}catch{}

	}
	/// <summary>
	/// Reloads all three values from PlayerPrefs and redraws, including the cap rule for the
	/// countdown.
	/// </summary>
	public void GetNum ()
	{

		zuanshi = PlayerPrefs.GetInt ("Key_zuanshi");

		tili = PlayerPrefs.GetInt ("Key_tili");
		tilitimer1 = PlayerPrefs.GetInt ("Key_tilitimer1");	
	
     		if (tili >= 10000) {
                    Debug.LogError("无限体力");
				Showzuanshitili [0].text = string.Empty;						
				Lessages.SetActive (true);
			} else {
                    Showzuanshitili [0].text = tili.ToString ()+"" + "/" + Toteltili.ToString ();
				Lessages.SetActive (false);
			}
          if(tili>=Toteltili)
        {
               Showzuanshitili[2].enabled=false; 
        }
        else    Showzuanshitili[2].enabled=true;
		Showzuanshitili [1].text = zuanshi.ToString ();
		Showzuanshitili[2].text=string.Format("{0:D2}:{1:D2}", tilitimer1 / 60, tilitimer1 % 60);
	}



	public void ShowShoping ()//防误触
	{
		// The shop opens only while MianControl.IsShoping is false, so repeat taps do nothing.
		if (!MianControl.IsShoping) {
			MianControl._instance.GotoShoping ();
		} else

		{

		}
	}

	//更新免费砖石
	public void Showzuanshis(){
		// Redraws only the zuanshi text, without saving.
		Showzuanshitili [1].text = zuanshi.ToString ();	
	}



}
