/*
 * Scores a perfect hit on a note. A trigger under each note reacts when the Player collider enters
 * it: it disables the note's colliders, adds health and perfect score, and updates combo and
 * speed-line effects on the TheScoreHp, ScoreNum, MissControl and SpeedLine singletons. The parent
 * note's instance name decides which side's perfect state and burst position are used, and end
 * notes also call GotoEnd. The parent note is destroyed after every Player hit.
 */
using UnityEngine;

public class PrefectControl : MonoBehaviour {
    private GameObject titleFrame;
    public GameObject BoomPos3;
    public GameObject BoomPos4;
    public GameObject prefect;
    /// <summary>
    /// Looks up Pos3 and Pos4 by scene name, replacing any Inspector values, and takes the parent
    /// as the note object, so this object needs a parent.
    /// </summary>
    void Start () {
        BoomPos3 = GameObject.Find("Pos3");
        BoomPos4 = GameObject.Find("Pos4");
        titleFrame = gameObject.transform.parent.gameObject;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Matches the entering object by its exact name Player, not by its tag.
        if (other.gameObject.name == "Player" )
        {
            //关闭碰撞
            gameObject.GetComponent<Collider>().enabled = false;
            // GetComponentInChildren checks the parent itself before its children. Together with
            // disabling its own collider, this stops the note from scoring twice.
            titleFrame.GetComponentInChildren<Collider>().enabled = false;
            TheScoreHp._instance.AddHpValue();



            ScoreNum._instance.PrefectScorecontrol();


            // Instantiated prefabs get (Clone) appended to their name, so these checks tell left
            // notes (Enemy) from right notes (Enemy2). A note with any other name skips scoring
            // but is still destroyed.
            if (titleFrame.name == "Enemy(Clone)")
            {
                //触碰问题标记
                if (!TheScoreHp._instance.IsGoodLeft)
                {
                    //统计完美数
                    MissControl._instance.PrefectNum += 1;
                    TheScoreHp._instance.IsPrefectLeft = true;
                    TheScoreHp._instance.LeftPerfectscontrol();

                    // Left perfects burst at Pos4; right perfects burst at Pos3.
                    boom2();
                    // With ComboNum at 49, this hit makes it 50: CombosControl runs and both
                    // speed-line calls fire. Below 50, the lines are hidden on every perfect.
                    TheScoreHp._instance.ComboNum += 1;
                    if (TheScoreHp._instance.ComboNum >= 2)
                        TheScoreHp._instance.CombosControl();

                    //显示双连speed和单连speed
                    if (TheScoreHp._instance.ComboNum >= 50)
                        SpeedLine._instance.ShowOneSpeedLIne();
                    if (TheScoreHp._instance.ComboNum >= 50)
                        SpeedLine._instance.ShowtwoSpeedLine();
                    else
                        SpeedLine._instance.HideSpeedLine();
                }
            }
            else if(titleFrame.name == "Enemy2(Clone)")
            {
                //触碰问题标记
                if (!TheScoreHp._instance.IsGoodRight)
                {
                    //统计完美数
                    MissControl._instance.PrefectNum += 1;
                    TheScoreHp._instance.IsprefectRight = true;
                    TheScoreHp._instance.Perfectscontrol();

                    boom();
                    TheScoreHp._instance.ComboNum += 1;
                    if (TheScoreHp._instance.ComboNum >= 2)
                        TheScoreHp._instance.CombosControl();

                    //显示双连speed和单连speed
                    if (TheScoreHp._instance.ComboNum >= 50)
                        SpeedLine._instance.ShowOneSpeedLIne();
                    if (TheScoreHp._instance.ComboNum >= 50)
                        SpeedLine._instance.ShowtwoSpeedLine();
                    else
                        SpeedLine._instance.HideSpeedLine();
                }
            }

        // End-note names differ from the Enemy names, so at most one branch runs. End notes end
        // the level even when the IsGood flag skips the scoring.
        if (titleFrame.name == "EndNote2(Clone)")
        {
            Debug.LogError("EnemyEnds2");
            //触碰问题标记
            if (!TheScoreHp._instance.IsGoodRight) {
				//统计完美数
				MissControl._instance.PrefectNum += 1;
				TheScoreHp._instance.IsprefectRight = true;
				TheScoreHp._instance.Perfectscontrol();

				boom();
				TheScoreHp._instance.ComboNum += 1;
				if (TheScoreHp._instance.ComboNum >= 2)
					TheScoreHp._instance.CombosControl();

				//显示双连speed和单连speed
				if (TheScoreHp._instance.ComboNum >= 50)
					SpeedLine._instance.ShowOneSpeedLIne();
				if (TheScoreHp._instance.ComboNum >= 50)
					SpeedLine._instance.ShowtwoSpeedLine();
				else
					SpeedLine._instance.HideSpeedLine();
			}
            TheScoreHp._instance.GotoEnd();
        }else if(titleFrame.name == "EndNote(Clone)")
        {
            Debug.LogError("END");
            if (!TheScoreHp._instance.IsGoodLeft) {
				//统计完美数
				MissControl._instance.PrefectNum += 1;
				TheScoreHp._instance.IsPrefectLeft = true;
				TheScoreHp._instance.LeftPerfectscontrol();

				boom2();
				TheScoreHp._instance.ComboNum += 1;
				if (TheScoreHp._instance.ComboNum >= 2)
					TheScoreHp._instance.CombosControl();

				//显示双连speed和单连speed
				if (TheScoreHp._instance.ComboNum >= 50)
					SpeedLine._instance.ShowOneSpeedLIne();
				if (TheScoreHp._instance.ComboNum >= 50)
					SpeedLine._instance.ShowtwoSpeedLine();
				else
					SpeedLine._instance.HideSpeedLine();
			}
            TheScoreHp._instance.GotoEnd();
        }

            //第一排销毁
            Destroy(titleFrame);

        }
        //未点击掉进MissCollider
        if (other.gameObject.CompareTag("MissCollider"))
        {
            // An end note that reaches the MissCollider without being hit still ends the level.
            if (titleFrame.name == "EndNote2(Clone)" || titleFrame.name == "EndNote(Clone)")
            {
                TheScoreHp._instance.GotoEnd();
            }
            
        }
        
    }
    
    /// <summary>
    /// Spawns the prefect effect at Pos3's world position and removes it after 1 second; boom2 does
    /// the same at Pos4.
    /// </summary>
    void boom()
    {
        GameObject boom = Instantiate(prefect, BoomPos3.transform.position, Quaternion.identity);
        Destroy(boom, 1f);
    }
    void boom2()
    {
        GameObject boom = Instantiate(prefect, BoomPos4.transform.position, Quaternion.identity);
        Destroy(boom, 1f);
    }
}
