/*
 * At start, divides screen height by width and, through a near-instant tween, moves this object's
 * local Y to one of two positions depending on that ratio.
 */
using UnityEngine;
using DG.Tweening;

public class resolution : MonoBehaviour
{
    float device_width;
    float device_height;
    [HideInInspector]
    public float Num;
    public float QuanmianPosY;
    public float NoQuanmianPosY;
    private void Start()
    {
        device_width = Screen.width;
        device_height = Screen.height;
        Num = device_height / device_width;
        ShowUI();
    }
    /// <summary>
    /// 显示设备
    /// </summary>
    void ShowUI()
    {
        // For example, 2340/1080 = 2.17 selects QuanmianPosY, while 1920/1080 = 1.78 selects
        // NoQuanmianPosY; a landscape screen gives a ratio below 1.
        if (Num >= 1.89f)
        {
            transform.DOLocalMoveY(QuanmianPosY, 0.01f);
        }
        else if (Num < 1.89f)
        {
            transform.DOLocalMoveY(NoQuanmianPosY, 0.01f);
        }

    }
}
