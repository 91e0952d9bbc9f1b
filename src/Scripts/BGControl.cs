/*
 * Blinks Shan for 1.5 seconds of scaled time, flipping it on the first frame after each 0.15
 * seconds, then hides it; StarttheMoveshan starts or restarts the blink, and StoptheMoveshan ends
 * it either early or when the time runs out.
 */
using UnityEngine;
/// <summary>
/// 小球复活后重新开始时背景闪烁一会儿
/// </summary>
public class BGControl : MonoBehaviour
{
    public static BGControl _instance;
    public GameObject Shan;
    private float shantime;
    private float times;
    void Awake()
    {
        _instance = this;
    }
    void Update()
    {
        if (shantime <= 0) return;
        shantime -= Time.deltaTime;
        times += Time.deltaTime;
        if (shantime <= 0)
        {
            StoptheMoveshan();
        }
        else if (times >= 0.15f)
        {
            times = 0;
            Shan.SetActive(!Shan.activeSelf);
        }
    }
    public void StarttheMoveshan()
    {
        shantime = 1.5f;
        times = 0;
        Shan.SetActive(true);
    }
    public void StoptheMoveshan()
    {
        shantime = 0;
        Shan.SetActive(false);
    }
}
