/*
 * Opens the shop once and switches between its energy and gem panels. When another script sets
 * IstoShop, the next Update clears InShop so this block runs only once. It then activates every
 * ShopObj entry and shows the energy panel. The two Show methods are used as tab handlers: they
 * restyle both tab buttons with the same colors, then show one panel and hide the other.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopContrpl : MonoBehaviour
{
    [HideInInspector]
    public bool IstoShop;
    [HideInInspector]
    public bool InShop = true;
    public GameObject[] ShopObj;
    public Button tiliBut;
    public Button BaoshiBut;
    public GameObject TiliObj, BaoshiObj;
    public static ShopContrpl _instance;
    private void Awake()
    {
        _instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        if (IstoShop == true)
        {
            // InShop starts true and nothing here sets it back, so the shop opens at most once in
            // this component's lifetime.
            if (InShop==true)
            {
                InShop = false;
                ShowShoping();
                TiliObj.SetActive(true);
                ColorBlock butcol;
                butcol = new ColorBlock();
                butcol.normalColor = new Color(173, 173, 173, 255);

            }
        }
    }
    public void ShowTiliShoping()
    {
        ButtonColorsControl();
        TiliObj.SetActive(true);
        BaoshiObj.SetActive(false);

    }
    public void ShowBaoshiShoping()
    {
        ButtonColorsControl();
        TiliObj.SetActive(false);
        BaoshiObj.SetActive(true);
    }

    void ShowShoping()
    {
        for (int i=0;i<ShopObj.Length;i++)
        {
            ShopObj[i].SetActive(true);
        }
    }
    void HodeShoping()
    {
        for (int i = 0; i < ShopObj.Length; i++)
        {
            ShopObj[i].SetActive(false);
        }

    }
    void ButtonColorsControl()
    {
        ColorBlock butcol;
            butcol = tiliBut.colors;
            butcol.normalColor = new Color(255, 255, 255, 255);
            butcol.highlightedColor = new Color(173 / 255f, 173 / 255f, 173 / 255f, 255);
        tiliBut.colors = butcol;
        BaoshiBut.colors = butcol;

    }
}
