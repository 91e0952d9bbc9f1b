using UnityEngine;

// Which page of the menu is open: the main page (song cards), the settings page, the shop.
public class MianControl : MonoBehaviour
{
    public static MianControl _instance;
    public static bool IsMain, IsSetting, IsShoping;

    void Awake()
    {
        _instance = this;
        IsMain = true;
        IsSetting = false;
        IsShoping = false;
    }

    void Update()
    {
        // The shop's close button hides its panels: the shop can open again.
        ShopContrpl shop = ShopContrpl._instance;
        if (IsShoping && !shop.InShop && shop.ShopObj.Length > 0 && !shop.ShopObj[0].activeSelf) IsShoping = false;
    }

    public void GotoShoping()
    {
        IsShoping = true;
        ShopContrpl._instance.IstoShop = true;
        ShopContrpl._instance.InShop = true;
        StartCoroutine(ShopingControl._instance.ShowShopings());
    }
}
