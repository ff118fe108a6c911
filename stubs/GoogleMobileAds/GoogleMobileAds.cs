// Stands in for the Google Mobile Ads plugin's InterstitialAd, RewardBasedVideoAd, AdRequest and event args
// (plain stand-in: a requested ad loads; a shown interstitial closes; a shown rewarded video rewards, then closes).
#pragma warning disable 67 // events this stand-in never raises
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        /// <summary>
        /// Always raises OnAdLoaded a frame later and never OnAdFailedToLoad, unlike the plugin,
        /// whose request can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            AdDispatch.Later(() => { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); });
        }

        /// <summary>
        /// Shows nothing and raises OnAdClosed a frame later; the plugin raises it when the user
        /// closes the ad.
        /// </summary>
        public void Show()
        {
            AdDispatch.Later(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
        }

        public void Destroy() { }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instance;
        static AdDispatch world;

        // One per world: a host reset drops the old one with its handlers.
        public static RewardBasedVideoAd Instance
        {
            get
            {
                if (instance == null || world == null)
                {
                    instance = new RewardBasedVideoAd();
                    world = AdDispatch.Runner;
                }
                return instance;
            }
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            AdDispatch.Later(() => { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); });
        }

        public void Show()
        {
            AdDispatch.Later(() =>
            {
                if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
                if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
            });
        }
    }
}
