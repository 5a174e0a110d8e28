// Stand-in for the ad network's plugin (GoogleMobileAds): the rewarded video shows nothing and
// reports it watched to the end; the game decides the reward. PurchaseResolutionType is named by
// the plugin's purchase interfaces in src/ and used by nothing.
using System;

namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType { }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        public void Show()
        {
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
        }
    }
}
