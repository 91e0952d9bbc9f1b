/*
 * Maps a tag from Ball1 to Ball13 to a zero-based TheBallNum, saves it and calls SelectBall's
 * SelectKuangControl.
 */
using UnityEngine;

public class TheobjTag : MonoBehaviour {

	public static TheobjTag _instance;
	public string ThisObjTag;
	[HideInInspector]
	public int TheBallNum;


	void Awake(){
		_instance = this;

	}
	public void ShowThisObjtag(){
		Debug.Log (this.gameObject.tag);
        // A tag of "Ball5" gives 4; any other tag only logs.
        for (int i = 0; i <13; i++)
		{
			if (this.gameObject.tag =="Ball"+(i+1)) {
                 Josnjiexis._instance.PlayClickSound();
				TheBallNum=i;
				PlayerPrefs.SetInt ("Key_TheBallNum", TheBallNum);
				SelectBall._instance.SelectKuangControl ();
			}
		}

	
	}

}
