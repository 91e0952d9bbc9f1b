/*
 * Lays the song cards out in a row, Width apart, centred on the middle card mid. GOtoRight and
 * GOtoLeft move mid one step. Past either end, they switch SelectMusicLeftAndRight.zhangjies to
 * the neighbouring chapter, re-centre the chapter titles and place the cards at once. Place keeps
 * ImagesEmum's card, the IsLeft and IsRight flags and the lock markers in step with mid. A plain
 * step updates only the flags. GOTOPLay checks the lock and the stamina before it loads the
 * Loading scene.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The five song cards of the menu (Music1..Music5): a swipe moves them one slot, past the fifth card to the next chapter.
public class ImageControl : MonoBehaviour
{
    public static ImageControl _instance;
    public static bool IsRight, IsLeft;
    public static int musicId;
    public GameObject[] Images;
    public GameObject[] Locks;
    public Text ShowName;
    public float Width = 500;
    int mid, enter = -1;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        mid = (int)ImagesEmum._instance.theImages;
        Move(true);
    }

    int Chapter { get { return (int)SelectMusicLeftAndRight.zhangjies; } }

    /// <summary>
    /// Musics holds five songs per chapter, so 30 entries give 5 as the last chapter index.
    /// </summary>
    int LastChapter { get { return TheMusicControl._instance.Musics.Length / 5 - 1; } }

    void Move(bool now)
    {
        for (int i = 0; i < Images.Length; i++)
        {
            Transform t = Images[i].transform;
            // With mid 2 and Width 500, cards 0..4 go to x = -1000, -500, 0, 500, 1000. With now
            // set they jump there; otherwise DOTween slides them over 0.1 s.
            float x = (i - mid) * Width;
            if (now) t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z);
            else t.DOLocalMoveX(x, 0.1f);
        }
    }

    void Flags()
    {
        // Left is open while a card lies left of mid or an earlier chapter exists; right is the
        // same in the other direction.
        IsLeft = mid > 0 || Chapter > 0;
        IsRight = mid < Images.Length - 1 || Chapter < LastChapter;
    }

    void Place(int card)
    {
        mid = card;
        Move(true);
        Flags();
        ImagesEmum._instance.theImages = (TheImages)card;
        showMusicLock();
    }

    public void GOtoRight()
    {
        if (mid < Images.Length - 1) { mid++; Move(false); Flags(); }
        else if (Chapter < LastChapter) ToChapter(Chapter + 1, 0);
    }

    public void GOtoLeft()
    {
        if (mid > 0) { mid--; Move(false); Flags(); }
        else if (Chapter > 0) ToChapter(Chapter - 1, Images.Length - 1);
    }

    void ToChapter(int c, int card)
    {
        SelectMusicLeftAndRight.zhangjies = (Zhangjie)c;
        if (UISelectMusic._instance != null)
        {
            GameObject[] tex = UISelectMusic._instance.MusicTex;
            for (int i = 0; i < tex.Length; i++)
            {
                Transform t = tex[i].transform;
                // Titles are 370 apart and title c is centred: entering chapter 2 puts title 0 at
                // x -740.
                t.localPosition = new Vector3((i - c) * 370, t.localPosition.y, t.localPosition.z);
            }
        }
        // The card is stored so that a later GotoZhangjies places the same card.
        enter = card;
        Place(card);
    }

    // On entering a chapter: its first song in the middle (at the scene start the kept song; its last song when a swipe went back into it).
    public void GotoZhangjies()
    {
        Place(enter < 0 ? (int)ImagesEmum._instance.theImages : enter);
        enter = 0;
    }

    static bool Locked(int id)
    {
        // Song 0 is never locked; song 7, for example, unlocks once Key_BestScore6 is nonzero.
        return id > 0 && PlayerPrefs.GetInt("Key_BestScore" + (id - 1)) == 0;
    }

    public void showMusicLock()
    {
        // Lock i belongs to song Chapter * 5 + i.
        for (int i = 0; i < Locks.Length; i++) Locks[i].SetActive(Locked(Chapter * 5 + i));
    }

    public void IsShowNameAndScore(int num)
    {
        ShowName.text = TheMusicControl._instance.Musics[num].Substring(2).Replace('_', ' ');
        GetRanking._instance.ShowNoteBeastScore(num);
    }

    public IEnumerator GOTOPLay()
    {
        Josnjiexis._instance.PlayClickSound();
        // A locked song ends with only the click sound; stamina at zero or below opens the shop
        // unless it is already open.
        if (Locked(musicId)) yield break;
        if (PlayerPrefs.GetInt("Key_tili") <= 0)
        {
            if (!MianControl.IsShoping) MianControl._instance.GotoShoping();
            yield break;
        }
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("Loading");
    }
}
