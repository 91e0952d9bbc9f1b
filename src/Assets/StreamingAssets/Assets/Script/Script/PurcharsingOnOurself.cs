using UnityEngine;
using UnityEngine.Purchasing;

// Buys a shop product through the store; a paid product goes to the panel that asked for it.
public class PurcharsingOnOurself
{
    public static readonly PurcharsingOnOurself Instacne = new PurcharsingOnOurself();

    public void BuyProductID(string id)
    {
        Store.Buy(id, paid =>
        {
            UIPlayerResurrect res = UIPlayerResurrect._instance;
            if (res != null && res.IsPlayingPay)
            {
                res.IsPlayingPay = false;
                res.PaySucceed();
            }
            else
            {
                ShopingControl.Paysurccese(paid);
            }
        }, (failed, reason) =>
        {
            if (UIPlayerResurrect._instance != null) UIPlayerResurrect._instance.IsPlayingPay = false;
            Debug.Log("Purchase of " + failed + " failed: " + reason);
        });
    }
}
