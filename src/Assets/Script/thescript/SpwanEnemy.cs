/*
 * Spawns notes, obstacles, diamonds and scenery at SwpanNote, shifted sideways along its right
 * axis, and plays sound effects through the shared AudioSource. Update only counts time and sets
 * the Is flags once 5, 3 and 1 seconds have passed; this class never clears those flags or resets
 * the timers. While EnemySpeeds is 0, the timers stop and every spawn returns nothing.
 */
using UnityEngine;
/// <summary>
/// 在移动的SwpanNote处生成音符、障碍物、钻石和风景，以及游戏音效
/// </summary>
public class SpwanEnemy : MonoBehaviour
{
    public static SpwanEnemy _instance;
    //随小球移动的生成点
    public GameObject SwpanNote;
    //左边(-0.4)：Enemy/EndNote，右边(0.39)：Enemy2/EndNote2
    public GameObject Enemy, Enemy2, EndNote, EndNote2;
    public GameObject Zhuangaiwu, Diamond;
    public GameObject[] Scenerys;
    public AudioSource audios;
    public AudioClip BackClip, DeathClip, ShareClip, CountDownClip;
    [HideInInspector]
    public bool IsSwpanZhuangaiwu, IsSwpanzuanshi, IsScenerySp;
    [HideInInspector]
    public float SwpanZaitime1, SwpanZaitime2, Scenerytime0;
    //为0时不生成
    [HideInInspector]
    public float EnemySpeeds = 2;
    private int side;
    void Awake()
    {
        _instance = this;
    }
    void Update()
    {
        if (EnemySpeeds == 0) return;
        SwpanZaitime1 += Time.deltaTime;
        SwpanZaitime2 += Time.deltaTime;
        Scenerytime0 += Time.deltaTime;
        //障碍物5秒，钻石3秒，风景1秒
        if (SwpanZaitime1 >= 5) IsSwpanZhuangaiwu = true;
        if (SwpanZaitime2 >= 3) IsSwpanzuanshi = true;
        if (Scenerytime0 >= 1) IsScenerySp = true;
    }
    GameObject Swpan(GameObject pre, float x)
    {
        if (EnemySpeeds == 0) return null;
        Transform t = SwpanNote.transform;
        // The offset follows the spawn point's own right axis and the clone takes its rotation, so
        // the lanes turn with the road.
        return Instantiate(pre, t.position + t.right * x, t.rotation);
    }
    public void SPEnemy1() { Swpan(Enemy, -0.4f); }
    public void SPEnemy2() { Swpan(Enemy2, 0.39f); }
    public void SpwanEndNote0() { Swpan(EndNote, -0.4f); }
    public void SpwanEndNote1() { Swpan(EndNote2, 0.39f); }
    public void SPzhuangaiwu() { Swpan(Zhuangaiwu, -0.4f); }
    public void SPzhuangaiwu2() { Swpan(Zhuangaiwu, 0.39f); }
    public void SPDiamond1() { Swpan(Diamond, -0.4f); }
    public void SPDiamond2() { Swpan(Diamond, 0.39f); }
    //路两边轮流生成风景
    public void SpSceneryControl()
    {
        side++;
        // side is counted up before use, so the first piece (side 1) goes right at +2, the next
        // left at -2, and so on. Each piece is destroyed after 30 seconds.
        GameObject go = Swpan(Scenerys[Random.Range(0, Scenerys.Length)], side % 2 == 0 ? -2f : 2f);
        if (go != null) Destroy(go, 30);
    }
    void PlayClip(AudioClip clip)
    {
        // Plays only when Key_Sound is 1; a missing key reads as 0, so the sound stays off.
        if (PlayerPrefs.GetInt("Key_Sound") == 1) audios.PlayOneShot(clip);
    }
    public void BackAudio() { PlayClip(BackClip); }
    public void DeathAudio() { PlayClip(DeathClip); }
    public void PlayerShareClip() { PlayClip(ShareClip); }
    public void ResCoountDown() { PlayClip(CountDownClip); }
}
