// Stand-in for a rewarded video ads SDK (Google AdMob): the video is shown and reported watched to the end at once.
using System;

namespace Ads
{
    public static class RewardedVideo
    {
        public static void Show(Action onWatched)
        {
            Console.WriteLine("Ads: rewarded video shown and watched to the end");
            onWatched();
        }
    }
}
