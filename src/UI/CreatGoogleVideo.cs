using UnityEngine;

// Shows a rewarded video; once it is watched, grants what the panel that asked for it offers.
public class CreatGoogleVideo
{
    public static readonly CreatGoogleVideo Instance = new CreatGoogleVideo();

    public void PlayVideo()
    {
        Ads.RewardedVideo.Show(() =>
        {
            ShopingControl shop = ShopingControl._instance;
            if (shop != null)
            {
                shop.GetDiamondForMovie();
                shop.GetPhysheForMovie();
            }
            UIPlayerResurrect res = UIPlayerResurrect._instance;
            if (res == null) return;
            if (res.IsSeeMovie)
            {
                res.IsSeeMovie = false;
                res.GetResurrect();
            }
            if (res.IsPlayerSeeMovieDiamond)
            {
                res.IsPlayerSeeMovieDiamond = false;
                res.GetDiamonds();
            }
        });
    }
}
