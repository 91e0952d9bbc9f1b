/*
 * Sets the first background image to the sprite for the currently selected chapter, and tweens
 * four background alpha fields. ShowTheScnensBG reads the static chapter selection on
 * SelectMusicLeftAndRight and maps it to one of six sprites. Each private transition method uses
 * DOTween to move the alpha fields over 0.2 seconds. Some methods preset those fields first,
 * because each tween's end value is captured from the field when the call is made.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIMainBGControl : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake, so the instance that woke most recently is the one other scripts reach.
    /// </summary>
    public static UIMainBGControl _instance;
    public GameObject[] BGobj;
    public Image[] m_Sprite;
    public Sprite[] Myspryt;
    public bool qiehuanBG;

    private float bgAlpha0;
    private float bgAlpha1;
    private float bgAlpha2;
    private float bgAlpha3;

    int zhangjieshu;
    int NextZhangjieshu;


    private int[] times0 = new int[4];

    public Animator[] anim;
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        qiehuanBG = false;
    }

    /// <summary>
    /// Chapters 1–6 map to Myspryt[0]–Myspryt[5] on m_Sprite[0], so Myspryt needs at least six
    /// entries. Any other chapter value leaves the sprite unchanged.
    /// </summary>
    public void ShowTheScnensBG()
    {
       
		if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie1)
        {
            m_Sprite[0].sprite = Myspryt[0];
        }
		else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie2)
        {
            m_Sprite[0].sprite = Myspryt[1];
        }
		else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie3)
        {
            m_Sprite[0].sprite = Myspryt[2];
        }
		else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie4)
        {
            m_Sprite[0].sprite = Myspryt[3];
        }
		else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie5)
        {
            m_Sprite[0].sprite = Myspryt[4];
        }
		else if (SelectMusicLeftAndRight.zhangjies == Zhangjie.zhangjie6)
        {
            m_Sprite[0].sprite = Myspryt[5];
        }
     
       
    }
	
    /// <summary>
    /// Each tween starts at the getter's 0 and ends at the field's value at call time. A field
    /// already at 1 fades in over 0.2 seconds, and one at 0 stays at 0.
    /// </summary>
    void OneTotow()
    {


        DOTween.To(
            () => 0, x => {
                bgAlpha0 = x;
            }, bgAlpha0, 0.2f);

        DOTween.To(
            () => 0, x =>
            {
                bgAlpha1 = x;
            }, bgAlpha1, 0.2f);
    }


    void towTothree()
    {
        DOTween.To(
            () => 0, x =>
            {
                bgAlpha1 = x;
            }, bgAlpha1, 0.2f);

        DOTween.To(
           () => 0, x =>
           {
               bgAlpha2 = x;
           }, bgAlpha2, 0.2f);

    }

    void threetofour()
    {
        // Presetting the fields makes layer 2 fade 0→1 while layer 3 is held at 0.
        bgAlpha2 = 1;
        bgAlpha3 = 0;
        DOTween.To(
           () => 0, x =>
           {
               bgAlpha2 = x;
           }, bgAlpha2, 0.2f);

        DOTween.To(
          () => 0, x =>
          {
              bgAlpha3 = x;
          }, bgAlpha3, 0.2f);
    }

    void ShowBG0()
    {
        // Worked case: the targets become 1 and 0, so layer 0 tweens 0→1 and layer 1 tweens 0→0
        // and stays hidden.
        bgAlpha0 = 1;
        bgAlpha1 = 0;
        DOTween.To(
           () => 0, x =>
           {
               bgAlpha0 = x;
           }, bgAlpha0, 0.2f);

        DOTween.To(
          () => 0, x =>
          {
              bgAlpha1 = x;
          }, bgAlpha1, 0.2f);
    }
   
    void HodeBG0()
    {
         // Mirror of ShowBG0: layer 0 tweens 0→0 and stays hidden, while layer 1 fades 0→1.
         bgAlpha0 = 0;
         bgAlpha1 = 1;

        DOTween.To(
           () => 0, x =>
           {
               bgAlpha0 = x;
           }, bgAlpha0, 0.2f);

        DOTween.To(
          () => 0, x =>
          {
              bgAlpha1 = x;
          }, bgAlpha1, 0.2f);
    }
}
