/*
 * Drives a single note. At start it tweens the note's scale and caches the "Pos3" object as the
 * spawn point for hit effects. Its trigger handler covers three cases. A hit by the player counts
 * a good or a combo, updates the speed lines, HP and score, and then retires the note. Reaching
 * the miss collider resets the combo and applies the miss penalties. A "PlayMusic" marker starts
 * the song the first time one is met. End-note clones additionally call GotoEnd on either hit or
 * miss.
 */
using UnityEngine;
using DG.Tweening;
using EasyRoads3Dv3;

public class enemy2 : MonoBehaviour
{
    public GameObject BoomOnNote;
    private Color colors;
    GameObject BoomPos;
    /// <summary>
    /// Static, so every note shares one value, and each note's Start resets it to 2.2.
    /// </summary>
    public static float speed = 2.2f;
    private float SpeedY = 0;
    private int zhangjienandu;
    Transform m_tansform;
    float Y;
    bool IsScale;
    Vector3 a;
    // Start is called before the first frame update
    void Start()
    {
        BoomPos = GameObject.Find("Pos3");
        m_tansform = transform;
        m_tansform.DOScale(new Vector3(0.75f, 0.75f, 0.75f), 0.1f);
        speed = 2.2f;
        this.SpeedY = -1.8f;
        zhangjienandu = PlayerPrefs.GetInt("Key_TheMusicImages");
        // A stored 0, or a missing key, gives Y = -15; any other value gives -12.
        if(zhangjienandu==0)
        {
             Y = -15f;
        }
        else
        {
             Y = -12f;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ScoreNum._instance.NowNote++;
            // Both colliders are switched off first so this note cannot trigger a second hit or a
            // miss afterwards.
            this.gameObject.GetComponent<Collider>().enabled = false;
            this.gameObject.GetComponentInChildren<Collider>().enabled = false;
            // The good path runs only when the perfect flag is not set.
            if (!TheScoreHp._instance.IsprefectRight)
            {
                MissControl._instance.GoodNum++;
                TheScoreHp._instance.IsGoodRight = true;
                TheScoreHp._instance.Goodscontrol();
                TheScoreHp._instance.ComboNum++;
                // A combo is shown from the second consecutive hit onward.
                if (TheScoreHp._instance.ComboNum >= 2)
                {
                    TheScoreHp._instance.CombosControl();
                }
                if (TheScoreHp._instance.ComboNum >= 50)
                {
                    SpeedLine._instance.ShowOneSpeedLIne();
                }
                // At 50 or more both speed lines are shown; at 49 or below they are hidden, for
                // example after a miss resets ComboNum to 0.
                if (TheScoreHp._instance.ComboNum >= 50)
                {
                    SpeedLine._instance.ShowtwoSpeedLine();
                }
                else
                {
                    SpeedLine._instance.HideSpeedLine();
                }
                Booms();
            }
            TheScoreHp._instance.AddHpValue();
            ScoreNum._instance.Scorecontrol();
            this.gameObject.SetActive(false);
            // Instantiate appends "(Clone)" to a copy's name, so only spawned copies of the two
            // end-note prefabs trigger the end.
            if(this.gameObject.name=="EndNote2(Clone)"|| this.gameObject.name == "EndNote(Clone)")
            {
                TheScoreHp._instance.GotoEnd();
            }
            // The object is already inactive, and it is removed one second later.
            Destroy(this.gameObject, 1);
        }
        if (other.gameObject.CompareTag("MissCollider"))
        {
            if (this.gameObject.name == "EndNote2(Clone)" || this.gameObject.name == "EndNote(Clone)")
            {
                TheScoreHp._instance.GotoEnd();
            }
            TheScoreHp._instance.ComboNum = 0;
            MissControl._instance.Misscontrol();
            TheScoreHp._instance.SubMissvalue();
            PlayerMove._instance.PlayerShare();
            this.gameObject.SetActive(false);
            Destroy(this.gameObject, 1);
        }
        if(other.gameObject.CompareTag("PlayMusic"))
        {
            TheScoreHp._instance.Onces++;
            // Onces is shared on the TheScoreHp instance, so only the first PlayMusic marker met
            // by any note starts the music; later ones only raise the count.
            if(TheScoreHp._instance.Onces==1)
            {
                PlayingMusicPlay._instance.XHJSPlayMusics();
            }
            Destroy(other.gameObject, 0.05f);
        }
    }
    /// <summary>
    /// Spawns the hit effect at Pos3 rather than at the note, and removes it after one second.
    /// </summary>
    void Booms()
    {
        GameObject boom;
        boom = Instantiate(BoomOnNote, BoomPos.transform.position, Quaternion.identity);
        Destroy(boom, 1);
    }
}
