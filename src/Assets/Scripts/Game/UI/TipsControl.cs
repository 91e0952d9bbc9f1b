/*
 * Shows the tips panel on the second Start only: a stored 0 becomes 1 with nothing shown, and 1
 * shows Tips and stores 2. NextButton steps through the sprites: the first press shows bgspr[1],
 * the second shows bgspr[2] with butspr[1], and the third hides the panel and clears IsTips.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// 新手引导
/// </summary>
public class TipsControl : MonoBehaviour {
	public static TipsControl _instance;
	public Image  tipsBG;
	public Image  Buttonimage;
	public Sprite[]  bgspr;
	public Sprite[] butspr;
	public GameObject Tips;
	int TouchCounts=0;
	int c=0;
	public bool IsTips=false;
	void Awake(){
		_instance = this;
	}
	void Start () {
		int num=PlayerPrefs.GetInt("Key_OnceTips");
		if (num==0) {
			PlayerPrefs.SetInt("Key_OnceTips",1);
		}
		if (num==1) {
            IsTips=true;
			Tips.SetActive(true);
			Buttonimage.sprite=butspr[0];
			tipsBG.sprite=bgspr[0];

			num++;       
			PlayerPrefs.SetInt("Key_OnceTips",2);

		}
			


	}
	
	public void NextButton(){
		TouchCounts++;
		if (TouchCounts<=2) {
			

			
			if (TouchCounts==1) {

				Buttonimage.sprite=butspr[0];
				tipsBG.sprite=bgspr[1];


			}
						if (TouchCounts == 2) {


							tipsBG.sprite=bgspr[2];					
							Buttonimage.sprite = butspr [1];


						}




		} 
		if (TouchCounts==3) {

			Tips.SetActive(false);
         IsTips=false;


		}

	}
}
