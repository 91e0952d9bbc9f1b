/*
 * Keeps the perfect, good and miss counts on one static instance; Misscontrol counts a miss and
 * leaves its display to TheScoreHp.
 */
using UnityEngine;
/// <summary>
/// 统计完美、良好和失误的音符数
/// </summary>
public class MissControl : MonoBehaviour
{
    public static MissControl _instance;
    [HideInInspector]
    public int MissNum, GoodNum, PrefectNum;
    void Awake()
    {
        _instance = this;
    }
    //错过一个音符：计数并显示Miss
    public void Misscontrol()
    {
        MissNum++;
        TheScoreHp._instance.Misscontrol();
    }
}
