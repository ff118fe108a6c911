/*
 * Shows a native ad panel, filled from an Audience Network native ad when one has loaded and
 * otherwise from a local panel whose button opens a store page. LoadNativeAd starts a load,
 * guarded by the loading and loaded flags so only one ad is requested at a time; the success
 * callback copies the texts and starts the image coroutines, and the failure callback schedules a
 * retry. ShowNativeAd consumes a loaded ad by clearing its flag, which lets the next load request
 * a fresh one, and Hide closes the panels. Both entry points do nothing when the NoAds preference
 * is 5.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using QUARONEX;

namespace QUARONEX
{
    public class NativeAd : MonoBehaviour
    {
        public GameObject NativeAdWrapGo;
        public Text AdTitle;
        public Text AdDesc;
        public Text AdAction;
        public Image CoverImage;
        public Image IconImage;

        //FacebookNative_button
        public Button AdActionBtn;
        public Button RestartBtn;

        public GameObject OnLineAdWrapGo;

        public GameObject LocalAdWrapGo;

        public GameObject LocalAdBtn;

        private const string DebugTag = "NativeAd ";
        private const string DebugTagFacebook = "NativeAd Facebook ";
        private const string DebugTagMobvista = "NativeAd Mobvista ";
        private bool IsNativeFacebookAdLoading = false;
        private bool IsNativeFacebookAdLoaded = false;
        private bool IsNoAd = false;


        private string androidNativeFacebookAdId = "YOUR_FB_NATIVE_PLACEMENT_ID_ANDROID";
        private string iosNativeFacebookAdId = "xugengxin";

        private AudienceNetwork.NativeAd FBNativeAd;
        private AudienceNetwork.NativeAdHandler FBNativeAdListener;

        private string LocalNativeAdUrlAndroid = "https://play.google.com/store/apps/details?id=com.example.ballgame";
        private string LocalNativeAdUrlIos = "itms-apps://itunes.apple.com/app/id0000000000";

        /// <summary>
        /// The first instance to wake keeps this static reference; later instances still run Awake
        /// but are not stored.
        /// </summary>
        public static NativeAd Instance;

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            Debug.Log("NativeAd init");
            IsNoAd = false;
            // Get adds a UGUIEventListener to the button if it has none; this handler is added
            // again on every Awake.
            UGUIEventListener.Get(LocalAdBtn).onClick += OnClickLocal;
        }

        public void LoadNativeAd()
        {
            if (PlayerPrefs.GetInt("NoAds") == 5)
            {
                Debug.Log("NativeAd load no ad");
            }
            else
            {
                Debug.Log("NativeAd LoadNativeAd");
                LoadFacebookNativeAd();
            }

        }

        public void ShowNativeAd()
        {
            if (PlayerPrefs.GetInt("NoAds") == 5)
            {
                Debug.Log("NativeAd show no ad");
            }
            else
            {
                // The outer wrapper is shown first, then exactly one of the two inner panels is
                // made active.
                NativeAdWrapGo.SetActive(true);

                Debug.Log("NativeAd ShowNativeAd");
                RestartBtn.gameObject.SetActive(false);
                if (IsNativeFacebookAdLoaded)
                {
                    Debug.Log("NativeAd Facebook show Facebook Native Ad");
                    // Clearing the flag marks the ad as used: the next LoadFacebookNativeAd passes
                    // its guard, disposes this ad and requests another.
                    IsNativeFacebookAdLoaded = false;
                    LocalAdWrapGo.SetActive(false);
                    OnLineAdWrapGo.SetActive(true);

                }
                else
                {
                    Debug.Log("FacebookNativeView Show local Native");
                    LocalAdWrapGo.SetActive(true);
                    OnLineAdWrapGo.SetActive(false);
                }
            }
        }

        public void Hide(bool isAfterShowNativeAd)
        {
            Debug.Log("NativeAd Mobvista Hide:" + isAfterShowNativeAd);
            // Called with false, this changes nothing, so panels and ad stay as they are.
            if (!isAfterShowNativeAd)
            {
                return;
            }

            // An ad still loading, or loaded and not shown yet, is kept: disposed, it would never
            // report back and its flags would stop every later load.
            if (FBNativeAd != null && !IsNativeFacebookAdLoading && !IsNativeFacebookAdLoaded)
            {
                FBNativeAd.Dispose();
                FBNativeAd = null;
            }

      

            NativeAdWrapGo.SetActive(false);
            LocalAdWrapGo.SetActive(false);

            Debug.Log("BENDI" + LocalAdWrapGo.activeSelf);

            OnLineAdWrapGo.SetActive(false);
        }

        private void OnClickLocal(GameObject go)
        {
            // The iPhone player opens the iOS store link; every other platform opens the Android
            // one.
            Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? LocalNativeAdUrlIos : LocalNativeAdUrlAndroid);
        }

        #region Facebook
        private void LoadFacebookNativeAd()
        {
            if (IsNativeFacebookAdLoading)
            {
                Debug.Log("NativeAd Facebook ad is loading");
                return;
            }

            if (IsNativeFacebookAdLoaded)
            {
                Debug.Log("NativeAd Facebook ad is loaded not show");
                return;
            }

            // Set before any other work, so a second call made during the load returns at the
            // first guard.
            IsNativeFacebookAdLoading = true;

            Debug.Log("NativeAd Facebook ad begin load:111");

            // The ad replaced here (a failed one on a retry, or one already shown) is disposed.
            if (FBNativeAd != null)
            {
                FBNativeAd.Dispose();
            }
            // The placement ID is chosen at run time: the iOS one on the iPhone player, the
            // Android one everywhere else.
            FBNativeAd = new AudienceNetwork.NativeAd(Application.platform == RuntimePlatform.IPhonePlayer ? iosNativeFacebookAdId : androidNativeFacebookAdId);
            if (FBNativeAdListener)
            {
                Destroy(FBNativeAdListener);
                FBNativeAdListener = null;
            }

            // Links this GameObject and the action button to the ad for impression and click
            // tracking before the load starts.
            FBNativeAd.RegisterGameObjectForImpression(gameObject, AdActionBtn);
          


            //获得FB下载的
            FBNativeAdListener = this.GetComponent<AudienceNetwork.NativeAdHandler>();

            // Handlers are assigned before LoadAd, so a quick result still reaches them.
            FBNativeAd.NativeAdDidLoad = FacebookNativeAdLoadSuccess;
            FBNativeAd.NativeAdDidFailWithError = FacebookNativeAdLoadFail;
            FBNativeAd.LoadAd();
        }

        void FacebookNativeAdLoadSuccess()
        {
            GA_Ctrl.nativeAdsRequest(true);
            Debug.Log("NativeAd Facebook load success");
            IsNativeFacebookAdLoading = false;
            IsNativeFacebookAdLoaded = true;
            // Icon and cover downloads run as coroutines of the ad object;
            // SetFacebookNativeAdImage polls until each sprite exists.
            StartCoroutine(FBNativeAd.LoadIconImage(FBNativeAd.IconImageURL));
            StartCoroutine(FBNativeAd.LoadCoverImage(FBNativeAd.CoverImageURL));
            StartCoroutine(SetFacebookNativeAdImage());


            AdAction.text = FBNativeAd.CallToAction;
            AdTitle.text = FBNativeAd.Title;
            AdDesc.text = FBNativeAd.Body;
        }

        void FacebookNativeAdLoadFail(string error)
        {
            GA_Ctrl.nativeAdsRequest(false);
            IsNativeFacebookAdLoading = false;
            IsNativeFacebookAdLoaded = false;

            // The match ignores case. A no-fill keeps IsNativeFacebookAdLoading true through the
            // 60 s wait, so LoadNativeAd calls in that time return early; other errors leave it
            // false and retry after 30 s, and if a LoadNativeAd call starts a load first, the
            // delayed call stops at the loading or loaded guard.
            if (error.ToLower().Contains("no fill"))
            {
                Debug.Log("NativeAd FB native ad failed with no fill");
                IsNativeFacebookAdLoading = true;
                StartCoroutine(DelayLoadFbAd());
            }
            else
            {
                StartCoroutine(DelayLoadFbAdtwo());
            }

            Debug.Log("NativeAd Facebook load fail:" + error);
        }

        IEnumerator DelayLoadFbAd()
        {
            yield return new WaitForSeconds(60f);
            // The flag must be cleared right before the call, or LoadFacebookNativeAd would stop
            // at its own loading guard.
            IsNativeFacebookAdLoading = false;
            LoadFacebookNativeAd();
        }

        IEnumerator DelayLoadFbAdtwo()
        {
            yield return new WaitForSeconds(30f);
            LoadFacebookNativeAd();
        }

        IEnumerator LoadAdImage(string url)
        {
            WWW www = new WWW(url);
            yield return www;
            CoverImage.sprite =
                Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        }

        IEnumerator LoadAdIcon(string url)
        {
            WWW www = new WWW(url);
            yield return www;
            IconImage.sprite =
                Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
        }

        private IEnumerator SetFacebookNativeAdImage()
        {
            yield return null;
            // Waits frame by frame for the cover sprite, then the icon; the loops also wait while
            // FBNativeAd is null, so they carry on with whichever ad is assigned next.
            // overrideSprite takes precedence over the Image's own sprite.
            while (FBNativeAd == null || FBNativeAd.CoverImage == null)
            {
                yield return null;
            }
            this.CoverImage.overrideSprite = FBNativeAd.CoverImage;
            while (FBNativeAd == null || FBNativeAd.IconImage == null)
            {
                yield return null;
            }
            this.IconImage.overrideSprite = FBNativeAd.IconImage;
        }
        #endregion

        public void TestInput()
        {
            Debug.LogError("I get it");
            // Logs at error level so the call stands out in the console, and hides the restart
            // button.
            RestartBtn.gameObject.SetActive(false);
        }
    }
}
