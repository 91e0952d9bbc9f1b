/*
 * Shows either the loading panel or erji, depending on whether the stored Key_Playing flag is 1,
 * then loads the Play 2 scene after half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    public GameObject Loading;
    public GameObject erji;
	// Use this for initialization
	void Start ()
	{
	    int islive = PlayerPrefs.GetInt("Key_Playing");
	    if (islive!=1)
	    {
	        Loading.SetActive(true);
            erji.SetActive(false);
        }
	    else
	    {
	        Loading.SetActive(false);
	        erji.SetActive(true);
	    }
	    StartCoroutine("GotoScene");
	}
	IEnumerator GotoScene()
	{
	    yield return new WaitForSeconds(0.5f);
	        SceneManager.LoadScene("Play 2");
	}
}
