/*
 * Caches the DOTweenPath component on the same GameObject when it starts.
 */
using UnityEngine;
using DG.Tweening;
public class Themove : MonoBehaviour {

	DOTweenPath paths;
	void Start () {
		
		paths=this.gameObject.GetComponent<DOTweenPath>();
	}
	
}
