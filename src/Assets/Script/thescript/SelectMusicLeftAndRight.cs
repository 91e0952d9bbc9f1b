/*
 * Exposes a static Zhangjie field and a public method with an empty body.
 */
using UnityEngine;

public class SelectMusicLeftAndRight : MonoBehaviour {

    public static Zhangjie zhangjies;
    public void ZhuangjieMove()
    {
    }
}
