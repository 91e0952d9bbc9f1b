/*
 * Turns a slider into a star rating. Each frame, Update finds the band the slider value falls in
 * and uses the UpdateTimes counters so that band's stars are set only on the first frame the
 * slider enters it. The Show and Hide methods enable the first n star objects and store n in
 * Starnum. Start shows all stars, sets the slider to 1 and reveals the OK button after two
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RateForUsControl : MonoBehaviour
{
    public static RateForUsControl _instance;
    public GameObject[] ShowStar;
    public Image[] ShowStarspr;
    public GameObject OKButton;
    public Slider slider;
    private float value;
    /// <summary>
    /// One counter per band: indices 0 to 4 for one to five stars and 5 for zero stars. UpdateTimes
    /// increments the active band and zeroes the rest, so a value of 1 marks the first frame in a
    /// band.
    /// </summary>
    private float[] times = new float[6];
    // Use this for initialization
    public int Starnum = 5;
    void Start()
    {
        _instance = this;
        Starnum = 5;
        for (int i = 0; i < ShowStar.Length; i++)
        {
            ShowStar[i].SetActive(true);
        }
        OKButton.SetActive(false);
        StartCoroutine(ShowOkButton());
        // A value of 1 falls in the top band, so the first Update calls ShowfiveStar and Starnum
        // stays 5.
        slider.value = 1;
    }

    IEnumerator ShowOkButton()
    {
        yield return new WaitForSeconds(2);
        OKButton.SetActive(true);
    }
    void Update()
    {

        // Boundaries matter: exactly 0.1 hides all stars and exactly 0.282 gives one star, but
        // exactly 0.464, 0.631 or 0.813 matches no branch, leaving the stars and counters
        // unchanged for that frame.
        if (slider.value >= 0 && slider.value <= 0.1f)
        {
            // The zero-star band hides stars on every frame it holds, not only on entry.
            UpdateTimes(5);
            HideAllStar();
        }
        else if (slider.value >= 0.1f && slider.value <= 0.282f)
        {
            UpdateTimes(0);
            // Example: the slider moves from 0.9 to 0.2, so times[0] becomes 1 and one star shows;
            // later frames raise it to 2, 3 and so on, so ShowOneStar is not repeated.
            if (times[0] == 1)
            {
                ShowOneStar();
            }
        }
        else if (slider.value > 0.282f && slider.value < 0.464f)
        {
            UpdateTimes(1);
            if (times[1] == 1)
            {
                ShowtwoStar();
            }
        }
        else if (slider.value > 0.464f && slider.value < 0.631f)
        {
            UpdateTimes(2);
            if (times[2] == 1)
            {
                ShowthreeStar();
            }
        }
        else if (slider.value > 0.631f && slider.value < 0.813f)
        {
            UpdateTimes(3);
            if (times[3] == 1)
            {
                ShowfourStar();
            }
        }
        else if (slider.value > 0.813f && slider.value <= 1f)
        {
            UpdateTimes(4);
            if (times[4] == 1)
            {
                ShowfiveStar();
            }
        }
    }

    void UpdateTimes(int num)
    {
        for (int i = 0; i < times.Length; i++)
        {
            if (i == num)
            {
                times[i]++;
            }
            else
            {
                times[i] = 0;
            }
        }
    }

    /// <summary>
    /// Each Show method activates the leading stars by index and deactivates the rest, so the
    /// ShowStar order sets which stars light up.
    /// </summary>
    public void ShowOneStar()
    {
        for (int i = 0; i < ShowStar.Length; i++)
        {
            if (i == 0)
            {
                ShowStar[i].SetActive(true);
            }
            else
            {
                ShowStar[i].SetActive(false);
            }
        }
        Starnum = 1;
    }

    public void ShowtwoStar()
    {
        for (int i = 0; i < ShowStar.Length; i++)
        {
            if (i == 1 || i == 0)
            {
                ShowStar[i].SetActive(true);
            }
            else
            {
                ShowStar[i].SetActive(false);
            }
        }
        Starnum = 2;
    }

    public void ShowthreeStar()
    {
        for (int i = 0; i < ShowStar.Length; i++)
        {
            if (i == 1 || i == 0 || i == 2)
            {
                ShowStar[i].SetActive(true);
            }
            else
            {
                ShowStar[i].SetActive(false);
            }
        }
        Starnum = 3;
    }

    public void ShowfourStar()
    {
        for (int i = 0; i < ShowStar.Length; i++)
        {
            if (i == 1 || i == 0 || i == 2 || i == 3)
            {
                ShowStar[i].SetActive(true);
            }
            else
            {
                ShowStar[i].SetActive(false);
            }
        }
        Starnum = 4;
    }

    public void ShowfiveStar()
    {
        for (int i = 0; i < ShowStar.Length; i++)
        {
            ShowStar[i].SetActive(true);
        }
        Starnum = 5;
    }

    public void HideAllStar()
    {
        for (int i = 0; i < ShowStar.Length; i++)
        {
            ShowStar[i].SetActive(false);
        }
        Starnum = 0;
    }

}
