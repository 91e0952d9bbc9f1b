/*
 * Debug speed control: each Z press raises Time.timeScale by 0.5, so three presses from 1 give
 * 2.5, and X resets it to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowFPS : MonoBehaviour {
    float timePassed;
    public float fpsMeasuringDelta = 2.0f;
    int m_FrameCount = 0;
    float m_FPS = 0.0f;
    public Text FPStex;
    // Use this for initialization
    void Start () {
        timePassed = 0.0f;

    }

    // Update is called once per frame
    void Update () {


        if (Input.GetKeyDown(KeyCode.Z))
        {
            Time.timeScale += 0.5f;
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            Time.timeScale = 1f;
        }
    }
}
