// Stands in for the Audience Network SDK types missing beside src/AudienceNetwork: InterstitialAd, RewardedVideoAd,
// NativeAd and NativeAdHandler (plain stand-in: a requested ad loads on the next frame; a shown interstitial closes;
// a shown rewarded video completes, then closes; a native ad comes with its texts and images).
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad;
        public FBInterstitialAdBridgeCallback InterstitialAdDidClose;
        public FBInterstitialAdBridgeErrorCallback InterstitialAdDidFailWithError;

        public InterstitialAd(string placementId) { }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            // No failure path here: the fail-with-error callbacks are never raised, whereas the
            // SDK raises them when no ad can be fetched.
            AdDispatch.Later(() => { if (InterstitialAdDidLoad != null) InterstitialAdDidLoad(); });
        }

        public bool Show()
        {
            AdDispatch.Later(() => { if (InterstitialAdDidClose != null) InterstitialAdDidClose(); });
            return true;
        }

        public void Dispose() { }
    }

    public class RewardedVideoAd
    {
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidClose;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdComplete;
        public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;

        public RewardedVideoAd(string placementId) { }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            AdDispatch.Later(() => { if (RewardedVideoAdDidLoad != null) RewardedVideoAdDidLoad(); });
        }

        public bool Show()
        {
            AdDispatch.Later(() =>
            {
                if (RewardedVideoAdComplete != null) RewardedVideoAdComplete();
                if (RewardedVideoAdDidClose != null) RewardedVideoAdDidClose();
            });
            return true;
        }

        public void Dispose() { }
    }

    public class NativeAd
    {
        public FBNativeAdBridgeCallback NativeAdDidLoad;
        public FBNativeAdBridgeErrorCallback NativeAdDidFailWithError;

        public string Title { get; private set; }
        public string Body { get; private set; }
        public string CallToAction { get; private set; }
        public string IconImageURL { get; private set; }
        public string CoverImageURL { get; private set; }
        public Sprite IconImage { get; private set; }
        public Sprite CoverImage { get; private set; }

        bool disposed;

        public NativeAd(string placementId) { }

        public void RegisterGameObjectForImpression(GameObject gameObject, Button callToActionButton)
        {
            gameObject.AddComponent<NativeAdHandler>();
        }

        public void LoadAd()
        {
            AdDispatch.Later(() =>
            {
                if (disposed) return;
                Title = "Sample ad";
                Body = "An ad from the stand-in network.";
                CallToAction = "Install";
                IconImageURL = "icon";
                CoverImageURL = "cover";
                if (NativeAdDidLoad != null) NativeAdDidLoad();
            });
        }

        /// <summary>
        /// The url is ignored and a blank 1×1 sprite is set after one frame, unlike the SDK, which
        /// downloads the image at that url.
        /// </summary>
        public IEnumerator LoadIconImage(string url)
        {
            yield return null;
            IconImage = BlankSprite();
        }

        public IEnumerator LoadCoverImage(string url)
        {
            yield return null;
            CoverImage = BlankSprite();
        }

        static Sprite BlankSprite()
        {
            return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        }

        public void Dispose()
        {
            disposed = true;
        }
    }

    public class NativeAdHandler : MonoBehaviour { }
}
