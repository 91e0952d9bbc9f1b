using UnityEngine;
#if UNITY_ADS
using UnityEngine.Advertisements ;
#endif
public class ShowInterstitialAD : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
}
