/*
 * Lays out the chapter entries in MusicTex as a horizontal strip with entries 370 units apart,
 * centring and enlarging the entry for the chapter saved under Key_Inwhichchapterxxx. The layout
 * runs 0.3 s after Start, and Update starts more runs during the first 0.1 s. The DOTween calls
 * with a duration of 0.001 s act as near-instant sets.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISelectMusic : MonoBehaviour
{
    public static UISelectMusic _instance;
    public GameObject[] MusicTex;
    public static bool IsRight;
    public static bool IsLeft=true;
    /// <summary>
    /// Chapter index read from PlayerPrefs in GotoZhangjies; it is 0 if nothing was saved.
    /// </summary>
    public int zhangjienandu;
    void Awake()
    {
        _instance = this;
    }
	// Use this for initialization
	void Start ()
	{

	    StartCoroutine(GotoZhangjies());
	}

    /// <summary>
    /// Each case shifts the strip left by 370 times the chapter number so the selected entry lands
    /// at x 0. For chapter 2, entry 0 goes to -740, entry 2 to 0 and entry 3 to 370. The selected
    /// entry is scaled to 1.8 and all others to 1, with a z scale of 0 throughout.
    /// </summary>
    IEnumerator GotoZhangjies()
    {
        yield return new WaitForSeconds(0.3f);

	    zhangjienandu = PlayerPrefs.GetInt("Key_Inwhichchapterxxx");
        for (int i = 0; i < MusicTex.Length; i++)
        {
            // A chapter outside 0 to 7 matches no case and leaves every entry in place. The
            // chapter number is also used directly as an array index, so MusicTex needs more
            // entries than the saved chapter number.
            switch (zhangjienandu)
            {
                case 0:
                    MusicTex[i].transform.DOLocalMoveX(i*370,0.001f);
                        MusicTex[0].transform.DOScale(new Vector3(1.8f,1.8f,0),0.001f);
                        if (i !=0)
                        {
                            MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                        }

                    break;
                case 1:
                    MusicTex[i].transform.DOLocalMoveX(i * 370-370, 0.001f);
                    MusicTex[1].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 1)
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;
                case 2:
                    MusicTex[i].transform.DOLocalMoveX(i * 370 - 740, 0.001f);
                    MusicTex[2].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 2)
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;
                case 3:
                    MusicTex[i].transform.DOLocalMoveX(i * 370 - 1110, 0.001f);
                    MusicTex[3].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 3)
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;
                case 4:
                    MusicTex[i].transform.DOLocalMoveX(i * 370 - 1480, 0.001f);
                    MusicTex[4].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 4)
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;

                case 5:
                    MusicTex[i].transform.DOLocalMoveX(i * 370- 1850, 0.001f);
                    MusicTex[5].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 5)
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;
                case 6:
                    MusicTex[i].transform.DOLocalMoveX(i * 370- 2220, 0.001f);
                    MusicTex[6].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 6 )
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;
                case 7:
                    MusicTex[i].transform.DOLocalMoveX(i * 370- 2590, 0.001f);
                    MusicTex[7].transform.DOScale(new Vector3(1.8f, 1.8f, 0), 0.001f);
                    if (i != 7)
                    {
                        MusicTex[i].transform.DOScale(new Vector3(1f, 1f, 0), 0.001f);

                    }
                    break;
            }
           

        }
    }

    private float sinceStart;
    void Update()
    {
        sinceStart += Time.deltaTime;
        // Each frame in the first 0.1 s starts another GotoZhangjies run; each run waits its own
        // 0.3 s, and all of them write the same layout.
        if (sinceStart <0.1f)
        {
            StartCoroutine(GotoZhangjies());
        }
        
    }
}
