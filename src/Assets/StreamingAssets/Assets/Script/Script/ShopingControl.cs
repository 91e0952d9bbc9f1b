/*
 * Runs the in-game shop: it localizes the shop labels, slides the item list in, pays rewards for
 * watched videos, trades gems for energy, and turns completed store purchases into gems or energy.
 * Purchase buttons call the PayThe* methods, which raise a flag and hand a product ID to the
 * purchasing singleton. The static Paysurccese then routes a completed ID to a static grant
 * method. Each grant updates the static TheTilizuanshi totals, writes them to PlayerPrefs, saves,
 * and spawns a burst of icon copies. The static methods reach the scene object through _instance,
 * so Awake must have run before a purchase completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Umeng;

public class ShopingControl : MonoBehaviour
{
    public GameObject[] Shopingsobj;
    public GameObject Instpos;
    public Button[] SeeMovieBut;
    public Button[] PayBut;
    [HideInInspector]
    public int[] ShopingId = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
    [HideInInspector]
    public bool isSeeMovieGetDimaond = false;
    public static ShopingControl _instance;
    [HideInInspector]
    public bool IsSeemovieGetPhysh = false;
    /// <summary>
    /// Language code read from Key_Language: 0 selects English labels and 1 selects Chinese; any
    /// other value leaves the labels as they are.
    /// </summary>
    int langeuagenum;
    public Text[] ShopTatel;
    public Text[] Shopings;
    [HideInInspector]
    public bool IsBuyDiamond50 = false;
    [HideInInspector]
    public bool IsBuyDiamond100 = false;
    [HideInInspector]
    public bool IsBuyDiamond500 = false;
    [HideInInspector]
    public bool IsBuystrength20 = false;
    [HideInInspector]
    public bool IsBuystrength100 = false;
    [HideInInspector]
    public bool IsBuyLimitlessstrength = false;
    /// <summary>
    /// Objects that changerbutton dims and makes unclickable; each may carry an Image or a Text.
    /// </summary>
    public GameObject[] ButtonColor;
    /// <summary>
    /// effectflys and SwpanPos are indexed by the grant position passed to ShowEffectFlyToPos: 0–2
    /// for the three gem packs, 3–4 for the two energy packs and 5 for unlimited energy.
    /// </summary>
    public GameObject[] effectflys;
    public GameObject flytopos;
    public GameObject[] SwpanPos;
    public Sprite[] GemsAndLess;
    private void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        ShopingChangeLuange();
       // PayLimitlessengthI sets Key_NoAD to 1, so after that purchase these buttons are disabled
       // again on every later launch.
       int isAddNum = PlayerPrefs.GetInt("Key_NoAD");
        if (isAddNum==1)
        {
            changerbutton();
        }
    }

    /// <summary>
    /// Coroutine that snaps Instpos to local y 22.2 and waits 0.1 s. It then starts a 0.4 s
    /// horizontal slide for one item every 0.1 s, so item i starts at 0.1·(i+1) s. Items 0 and 4
    /// stop at local x 49 and all others at 99.
    /// </summary>
    public IEnumerator ShowShopings()
    {
        Debug.Log("ShopingMove");
        Instpos.transform.DOLocalMoveY(22.2f, 0.01f);
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < Shopingsobj.Length; i++)
        {
            if (i == 0 || i == 4)
            {
                Shopingsobj[i].transform.DOLocalMoveX(49, 0.4f);
            }
            else
            {
                Shopingsobj[i].transform.DOLocalMoveX(99, 0.4f);

            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Arms the gem reward that GetDiamondForMovie checks, then asks the video singleton to play;
    /// SeeMoviesgetCpphysh does the same for the energy reward.
    /// </summary>
    public void SeeMoviesgetDiamond()
    {
        isSeeMovieGetDimaond = true;
        Debug.Log("看电影获得奖励");
        CreatGoogleVideo.Instance.PlayVideo();
    }
    public void SeeMoviesgetCpphysh()
    {
        IsSeemovieGetPhysh = true;
        Debug.Log("看电影获得奖励");
        CreatGoogleVideo.Instance.PlayVideo();
    }
    /// <summary>
    /// Pays 15 gems only if a gem video was armed. For example, 100 gems become 115, are written to
    /// Key_zuanshi, saved and synced. The flag is then cleared, so a repeated call grants nothing.
    /// </summary>
    public void GetDiamondForMovie()
    {
        if (isSeeMovieGetDimaond == true)
        {
            TheTilizuanshi.zuanshi = TheTilizuanshi.zuanshi + 15;
            PlayerPrefs.SetInt("Key_zuanshi", TheTilizuanshi.zuanshi);
            GA.Bonus(15, GA.BonusSource.Source2);
            isSeeMovieGetDimaond = false;
            TheTilizuanshi._instance.SaveNum();
            JsonDate._instance.UpdateDate();
        }
    }
    /// <summary>
    /// Energy counterpart of GetDiamondForMovie: adds 10 energy to Key_tili once per armed video.
    /// </summary>
    public void GetPhysheForMovie()
    {
        if (IsSeemovieGetPhysh == true)
        {
            TheTilizuanshi.tili = TheTilizuanshi.tili + 10;
            PlayerPrefs.SetInt("Key_tili", TheTilizuanshi.tili);
            IsSeemovieGetPhysh = false;
            TheTilizuanshi._instance.SaveNum();
            JsonDate._instance.UpdateDate();
        }

    }
    public void Payshoping()
    {
        Josnjiexis._instance.PlayClickSound();
        Debug.Log("购买商品");
    }
    /// <summary>
    /// Trades 40 gems for 10 energy inside the game, without a store purchase. With 45 gems the
    /// player is left with 5 gems and 10 more energy. With 39 gems nothing changes and the
    /// not-enough-money message appears.
    /// </summary>
    public void Pay50DiamondTili()
    {
        Debug.LogError("购买钻石");
        if (TheTilizuanshi.zuanshi >= 40)
        {
            TheTilizuanshi.zuanshi -= 40;
            PlayerPrefs.SetInt("Key_zuanshi", TheTilizuanshi.zuanshi);
            TheTilizuanshi.tili += 10;
            PlayerPrefs.SetInt("Key_tili", TheTilizuanshi.tili);
            GA.Bonus(10, GA.BonusSource.Source3);
            GA.Use("diamond", 40, 4);
            GA.Bonus(10, GA.BonusSource.Source2);
            Umeng.Analytics.Event("BuyEnergy");
            TheTilizuanshi._instance.SaveNum();
            Debug.Log("购买体力");
            JsonDate._instance.UpdateDate();
            UIShowPlayVideo._instance.ShowsuccessShopingTiliTatel(10);
        }
        else
        {
            UIShowPlayVideo._instance.NotMoneyToPay();
        }


    }
    /// <summary>
    /// Each PayThe* method and Limitlessstrength raises its IsBuy* flag, sends its product ID to
    /// the purchasing singleton and logs a BuyShop event. The reward itself is granted later,
    /// through Paysurccese.
    /// </summary>
    public void PayTheDiamond50()
    {
        IsBuyDiamond50 = true;
        PurcharsingOnOurself.Instacne.BuyProductID("diamond50");
        Umeng.Analytics.Event("BuyShop");

    }
    public void PayTheDiamond100()
    {
        IsBuyDiamond100 = true;
        PurcharsingOnOurself.Instacne.BuyProductID("diamond100");
        Umeng.Analytics.Event("BuyShop");
    }
    public void PayTheDiamond500()
    {
        IsBuyDiamond500=true;
        PurcharsingOnOurself.Instacne.BuyProductID("diamond500");
        Umeng.Analytics.Event("BuyShop");
    }
    public void PayThestrength20()
    {
        IsBuystrength20 = true;
        PurcharsingOnOurself.Instacne.BuyProductID("strength20");
        Umeng.Analytics.Event("BuyShop");
    }
    public void PayThestrength100()
    {
        IsBuystrength100 = true;
        PurcharsingOnOurself.Instacne.BuyProductID("strength100");
        Umeng.Analytics.Event("BuyShop");
    }
    public void Limitlessstrength()
    {
        IsBuyLimitlessstrength = true;
        PurcharsingOnOurself.Instacne.BuyProductID("limitlessstrength");
        Umeng.Analytics.Event("BuyShop");
    }
    /// <summary>
    /// Maps a completed product ID to its grant: diamond50 to 600 gems, diamond100 to 1800,
    /// diamond500 to 3000, strength20 to 10 energy, strength100 to 160, and limitlessstrength to
    /// 1,000,000. Matching is exact and case-sensitive, and an unknown ID grants nothing.
    /// </summary>
    public static void Paysurccese(string IDs)
    {
        if (IDs== "diamond50")
        {
            ShopingControl.Pay50Diamond();
        }
        else if (IDs == "diamond100")
        {
            ShopingControl.Pay100Diamond();
        }
        else if (IDs == "diamond500")
        {
            ShopingControl.Pay500Diamond();
        }
        else if (IDs == "strength20")
        {
            ShopingControl.Pay20tili();
        }
        else if (IDs == "strength100")
        {
            ShopingControl.Pay100tili();
        }
        else if (IDs == "limitlessstrength")
        {
            ShopingControl.PayLimitlessengthI();
        }
    }

    /// <summary>
    /// Adds 10 energy, persists it to Key_tili, saves and syncs, then plays the energy burst at
    /// position 3.
    /// </summary>
    public static void Pay20tili()
    {
        UIShowPlayVideo._instance.ShowsuccessShopingTiliTatel(10);
        TheTilizuanshi.tili += 10;
        PlayerPrefs.SetInt("Key_tili", TheTilizuanshi.tili);
        TheTilizuanshi._instance.SaveNum();
        JsonDate._instance.UpdateDate();
        UIShowPlayVideo._instance.ShowsuccessShopingTiliTatel(10);
        _instance.StartCoroutine(_instance.ShowEffectFlyToPos(3));
    }
    public static void Pay100tili()
    {
        UIShowPlayVideo._instance.ShowsuccessShopingTiliTatel(160);
        TheTilizuanshi.tili += 160;
        PlayerPrefs.SetInt("Key_tili", TheTilizuanshi.tili);
        TheTilizuanshi._instance.SaveNum();
        UIShowPlayVideo._instance.ShowsuccessShopingTiliTatel(160);
        _instance.StartCoroutine(_instance.ShowEffectFlyToPos(4));
    }
    /// <summary>
    /// Adds 1,000,000 energy and disables the ButtonColor buttons. It also sets Key_NoAD to 1, so
    /// Start disables them again on later launches. Then it plays the burst at position 5.
    /// </summary>
    public static void PayLimitlessengthI()
    {
        UIShowPlayVideo._instance.ShowsuccessShopingLimitlessstrength();
        TheTilizuanshi.tili += 1000000;
        PlayerPrefs.SetInt("Key_tili", TheTilizuanshi.tili);
        TheTilizuanshi._instance.SaveNum();
        _instance.changerbutton();
        UIShowPlayVideo._instance.ShowsuccessShopingLimitlessstrength();
        PlayerPrefs.SetInt("Key_NoAD", 1);

        _instance.StartCoroutine(_instance.ShowEffectFlyToPos(5));

    }
    /// <summary>
    /// For each entry, the first block handles an Image: it tints it, stops it receiving raycasts
    /// and disables its Button. The second block handles a Text. GetComponent returns null when a
    /// component is missing, so the access throws and the empty catch moves on to the next block.
    /// Each entry therefore gets whichever treatment matches its components.
    /// </summary>
    public void changerbutton()
    {
        for (int i = 0; i < ButtonColor.Length; i++)
        {
            try
            {
                ButtonColor[i].GetComponent<Image>().color = new Color(255, 255, 255, 0.75f);
                ButtonColor[i].GetComponent<Image>().raycastTarget = false;
                ButtonColor[i].GetComponent<Button>().enabled = false;
            }
            catch
            {

            }
            try
            {
                ButtonColor[i].GetComponent<Text>().color = new Color(255, 255, 255, 0.75f);
                ButtonColor[i].GetComponent<Button>().enabled = false;
            }
            catch
            {

            }
        }
    }
    /// <summary>
    /// Pays 600 gems into Key_zuanshi, saves, reports the bonus and plays the gem burst at position
    /// 0; the next two methods pay 1800 and 3000 at positions 1 and 2.
    /// </summary>
    public static void Pay50Diamond()
    {
        UIShowPlayVideo._instance.ShowsuccessShopDiamondTatel(600);
        TheTilizuanshi.zuanshi += 600;
        PlayerPrefs.SetInt("Key_zuanshi", TheTilizuanshi.zuanshi);
        TheTilizuanshi._instance.SaveNum();
        GA.Bonus(600, GA.BonusSource.Source2);
        UIShowPlayVideo._instance.ShowsuccessShopDiamondTatel(600);
        _instance.StartCoroutine(_instance.ShowEffectFlyToPos(0));
    }
    public static void Pay100Diamond()
    {
        UIShowPlayVideo._instance.ShowsuccessShopDiamondTatel(1800);
        TheTilizuanshi.zuanshi += 1800;
        PlayerPrefs.SetInt("Key_zuanshi", TheTilizuanshi.zuanshi);
        TheTilizuanshi._instance.SaveNum();
        GA.Bonus(1800, GA.BonusSource.Source2);
        UIShowPlayVideo._instance.ShowsuccessShopDiamondTatel(1800);
        _instance.StartCoroutine(_instance.ShowEffectFlyToPos(1));
    }
    public static void Pay500Diamond()
    {
        UIShowPlayVideo._instance.ShowsuccessShopDiamondTatel(3000);
        TheTilizuanshi.zuanshi += 3000;
        PlayerPrefs.SetInt("Key_zuanshi", TheTilizuanshi.zuanshi);
        GA.Bonus(3000, GA.BonusSource.Source2);
        TheTilizuanshi._instance.SaveNum();
        UIShowPlayVideo._instance.ShowsuccessShopDiamondTatel(3000);
        _instance.StartCoroutine(_instance.ShowEffectFlyToPos(2));
    }
    /// <summary>
    /// Rereads Key_Language, so this can be called again after a language change. Shopings indices
    /// 0–2 get the gem label, 3–4 the energy label and 6 the two-line unlimited label. Index 5 and
    /// any index above 6 keep their text. ShopTatel needs at least two entries.
    /// </summary>
    public void ShopingChangeLuange()
    {
        langeuagenum = PlayerPrefs.GetInt("Key_Language");
        if (langeuagenum == 0)
        {
            ShopTatel[0].text = "Gems";
            ShopTatel[1].text = "Energy";
            for (int i = 0; i < Shopings.Length; i++)
            {
                if (i <= 2)
                {
                    Shopings[i].text = "Gems           ";

                }
                else if (i >= 3 && i <= 4)
                {
                    Shopings[i].text = "Energy         ";

                }
                else if (i == 6)
                {
                    Shopings[i].text = "Infinite\nEnergy";

                }
            }
        }
        else if (langeuagenum == 1)
        {
            ShopTatel[0].text = "宝石";
            ShopTatel[1].text = "体力";

            for (int i = 0; i < Shopings.Length; i++)
            {
                if (i <= 2)
                {
                    Shopings[i].text = "宝石           ";

                }
                else if (i >= 3 && i <= 4)
                {
                    Shopings[i].text = "体力         ";

                }
                else if (i == 6)
                {
                    Shopings[i].text = "无限\n体力";

                }
            }

        }
    }
    /// <summary>
    /// Spawns six copies of effectflys[pos] under SwpanPos[pos], one every 0.1 s, about 0.6 s in
    /// all. The position given to Instantiate is replaced after parenting by a random integer local
    /// offset from -60 to 59 on x and y.
    /// </summary>
    IEnumerator ShowEffectFlyToPos(int pos)
    {

        for (int i = 0; i < 6; i++)
        {

            // Gem positions 0–2 get half-size copies using sprite GemsAndLess[0]; energy positions
            // 3–5 get full-size copies using GemsAndLess[1].
            if (pos <= 2)
            {
                var ins = Instantiate(effectflys[pos], new Vector3(SwpanPos[pos].transform.localPosition.x + Random.Range(-50, 50), SwpanPos[pos].transform.localPosition.y + Random.Range(-45, 45), SwpanPos[pos].transform.localPosition.y), Quaternion.identity);
                ins.transform.SetParent(SwpanPos[pos].transform);
                ins.transform.localPosition = new Vector3(Random.Range(-60, 60), Random.Range(-60, 60), 0);
                ins.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                ins.GetComponent<Image>().sprite = GemsAndLess[0];
            }
            else
            {
                var ins = Instantiate(effectflys[pos], new Vector3(SwpanPos[pos].transform.localPosition.x + Random.Range(-50, 50), SwpanPos[pos].transform.localPosition.y + Random.Range(-45, 45), SwpanPos[pos].transform.localPosition.y), Quaternion.identity);
                ins.transform.SetParent(SwpanPos[pos].transform);
                ins.transform.localPosition = new Vector3(Random.Range(-60, 60), Random.Range(-60, 60), 0);
                ins.transform.localScale = new Vector3(1f, 1f, 1f);
                ins.GetComponent<Image>().sprite = GemsAndLess[1];
            }
                yield return new WaitForSeconds(0.1f);
        }
    }
}
