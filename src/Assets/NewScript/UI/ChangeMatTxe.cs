/*
 * Spawns a copy of BoomEffect at this object's position when BallBoom is called, then destroys
 * that copy one second later.
 */
using UnityEngine;
/// <summary>
/// 小球上：死亡时在小球处播放爆炸特效
/// </summary>
public class ChangeMatTxe : MonoBehaviour
{
    public static ChangeMatTxe _instance;
    public GameObject BoomEffect;
    void Awake()
    {
        _instance = this;
    }
    public void BallBoom()
    {
        GameObject boom = Instantiate(BoomEffect, transform.position, Quaternion.identity);
        // The effect copy lasts one second, whether or not its particles have finished.
        Destroy(boom, 1);
    }
}
