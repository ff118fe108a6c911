/*
 * Loads and shows interstitials through a fixed waterfall: Admob slot one, FB slot one, Admob slot
 * two, FB slot two, AppLovin, FB slot three, Admob slot three. LoadInterAd starts slot one, and a
 * slot hands off to the next when its load fails or when it is still loading five seconds later.
 * The chain therefore stops once a slot loads in time, and ShowInterAd plays the first loaded ad
 * in the same order. Per-slot loading and loaded flags block duplicate requests, with the AppLovin
 * pair kept on AdMgr; Init must run first to pick the ids, and every coroutine runs on
 * AdMgr.Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AudienceNetwork;
using GoogleMobileAds.Api;
using UnityEngine;

namespace QUARONEX
{
    public class InterAd
    {
        //Fb
        private string FB_AD_1 = string.Empty;             
        /// <summary>
        /// The active FB and Admob ids are copied from the platform fields by Init; the loaders
        /// read only the active ones.
        /// </summary>
        private string FB_AD_2 = string.Empty;            
        private string FB_AD_3 = string.Empty;            

        //AndroidFB
        private string FB_AD_1_ANDROID = "YOUR_FB_INTER_PLACEMENT_ID_1_ANDROID";          
        private string FB_AD_2_ANDROID = "YOUR_FB_INTER_PLACEMENT_ID_2_ANDROID";         
        private string FB_AD_3_ANDROID = "YOUR_FB_INTER_PLACEMENT_ID_3_ANDROID";

        //IOSFB
        private string FB_AD_1_IOS = "YOUR_FB_INTER_PLACEMENT_ID_1_IOS";
        private string FB_AD_2_IOS = "YOUR_FB_INTER_PLACEMENT_ID_2_IOS";
        private string FB_AD_3_IOS = "YOUR_FB_INTER_PLACEMENT_ID_3_IOS";

        //admob
        private string Admob_AD_1 = string.Empty;
        private string Admob_AD_2 = string.Empty;
        private string Admob_AD_3 = string.Empty;

        //androidadmob
        private string Admob_AD_1_ANDROID = "YOUR_ADMOB_INTER_UNIT_ID_1_ANDROID";
        private string Admob_AD_2_ANDROID = "YOUR_ADMOB_INTER_UNIT_ID_2_ANDROID";
        private string Admob_AD_3_ANDROID = "YOUR_ADMOB_INTER_UNIT_ID_3_ANDROID";

        //iosadmob
        private string Admob_AD_1_IOS = "YOUR_ADMOB_INTER_UNIT_ID_1_IOS";
        private string Admob_AD_2_IOS = "YOUR_ADMOB_INTER_UNIT_ID_2_IOS";
        private string Admob_AD_3_IOS = "YOUR_ADMOB_INTER_UNIT_ID_3_IOS";


        /// <summary>
        /// Set by AdMgr.Start before any load; every FB slot registers on it.
        /// </summary>
        public GameObject adGO; //admob fb母体adlistener对象
        private string DebugTag = "InterAd ";
        private GoogleMobileAds.Api.InterstitialAd admobInter_1;
        private GoogleMobileAds.Api.InterstitialAd admobInter_2;
        private GoogleMobileAds.Api.InterstitialAd admobInter_3;
        private AudienceNetwork.InterstitialAd fbInter_1;   
        private AudienceNetwork.InterstitialAd fbInter_2;
        private AudienceNetwork.InterstitialAd fbInter_3;
        /// <summary>
        /// Loading means a request is out or, for an FB slot after a no-fill, a ten-minute cooldown
        /// is running; loaded means an ad is waiting to be shown. Either flag makes that slot's
        /// loader return early.
        /// </summary>
        private bool isAdmobOneLoading = false;
        private bool isAdmobTwoLoading = false;
        private bool isAdmobThreeLoading = false;
        private bool isFbOneLoading = false;
        private bool isFbTwoLoading = false;
        private bool isFbThreeLoading = false;
        private bool isAdmobOneLoaded= false;
        private bool isAdmobTwoLoaded = false;
        private bool isAdmobThreeLoaded = false;
        private bool isFbOneLoaded = false;
        private bool isFbTwoLoaded = false;
        private bool isFbThreeLoaded = false;
        private bool IsNoAd = false;
       
        /// <summary>
        /// Init ad 
        /// </summary>
        public void Init()
        {
            // An iOS device takes the iOS ids, any other platform the Android ids.
            bool isIos = Application.platform == RuntimePlatform.IPhonePlayer;
            FB_AD_1 = isIos ? FB_AD_1_IOS : FB_AD_1_ANDROID;
            FB_AD_2 = isIos ? FB_AD_2_IOS : FB_AD_2_ANDROID;
            FB_AD_3 = isIos ? FB_AD_3_IOS : FB_AD_3_ANDROID;
            Admob_AD_1 = isIos ? Admob_AD_1_IOS : Admob_AD_1_ANDROID;
            Admob_AD_2 = isIos ? Admob_AD_2_IOS : Admob_AD_2_ANDROID;
            Admob_AD_3 = isIos ? Admob_AD_3_IOS : Admob_AD_3_ANDROID;
            Debug.Log(DebugTag + "init");
        }
        
        /// <summary>
        /// Load ad
        /// </summary>
        public void LoadInterAd()
        {
            // With the saved NoAds value equal to 5 the waterfall never starts; ShowInterAd makes
            // the same check.
            if (PlayerPrefs.GetInt("NoAds") == 5)
            {
                Debug.Log(DebugTag + "load no ad");
                return;
            }
            LoadAdmobOneAd();
            // Slot one's deadline starts even if LoadAdmobOneAd returned early. An ad already
            // loaded leaves the flag false and the chain ends, while a load still out from an
            // earlier pass moves on to FB slot one.
            AdMgr.Instance.StartCoroutine(AdmobOneTimeOut());
        }

        /// <summary>
        /// Each deadline waits five seconds and, only if its slot is still loading, starts the next
        /// slot and its deadline. Example: Admob slot one pending at 5 s starts FB slot one, FB
        /// slot one pending at 10 s starts Admob slot two, and so on until Admob slot three starts
        /// at 30 s. A timed-out slot keeps loading, so two slots can end up loaded; ShowInterAd
        /// then takes the earlier one.
        /// </summary>
        IEnumerator AdmobOneTimeOut()
        {
            yield return new WaitForSeconds(5);
            if (isAdmobOneLoading)
            {
                Debug.Log(DebugTag + "isadmoboneLoading then load Fbone");
                LoadFbOneAd();
                AdMgr.Instance.StartCoroutine(FbOneTimeOut());
            }
        }

        IEnumerator FbOneTimeOut()
        {
            yield return new WaitForSeconds(5);
            // During a no-fill cooldown isFbOneLoading stays true, so the chain passes over this
            // FB slot after five seconds.
            if (isFbOneLoading)
            {
                Debug.Log(DebugTag + "isFbOneLoading then load admobtwo");
                LoadAdmobTwoAd();
                AdMgr.Instance.StartCoroutine(AdmobTwoTimeOut());
            }
        }
        IEnumerator AdmobTwoTimeOut()
        {
            yield return new WaitForSeconds(5);
            if (isAdmobTwoLoading)
            {
                Debug.Log(DebugTag + "isadmobtwoLoading then load FBtwo");
                LoadFbTwoAd();
                AdMgr.Instance.StartCoroutine(FbTwoTimeOut());
            }
        }
        IEnumerator FbTwoTimeOut()
        {
            yield return new WaitForSeconds(5);
            if (isFbTwoLoading)
            {
                Debug.Log(DebugTag + "isFbTWOLoading then load applovin");
                // The AppLovin step goes through loadapplovinads, so a preload already out is not
                // repeated, though its deadline still starts.
                loadapplovinads();
                AdMgr.Instance.StartCoroutine(ApplovinTimeOut());
            }
        }
        IEnumerator ApplovinTimeOut()
        {
            yield return new WaitForSeconds(5);
            // Reads AdMgr's flag, which its AppLovin event handler clears on a load or a failure.
            if(AdMgr.Instance.applovininterisloading)
            {
                LoadFbThreeAd();
                AdMgr.Instance.StartCoroutine(FbThreeTimeOut());
                Debug.Log(DebugTag + "isaapplovinLoading then load fbthree");
            }
        }
        IEnumerator FbThreeTimeOut()
        {
            yield return new WaitForSeconds(5);
            // Last deadline: no timeout follows Admob slot three, which is left to its own
            // callbacks.
            if (isFbThreeLoading)
            {
                Debug.Log(DebugTag + "isFbthreeLoading then load admobthree");
                LoadAdmobThreeAd();
            }
        }
        private void loadapplovinads()
        {
            // Preloads only when AppLovin is neither loading nor holding an ad; until AdMgr's
            // event handler resets the flags, further calls do nothing.
            if (AdMgr.Instance.applovininterisloading==false && AdMgr.Instance.applovininterisloaded==false)
            {
                AdMgr.Instance.applovininterisloading = true;
                AppLovin.PreloadInterstitial();
            }
        }
        /// <summary>
        /// show ad
        /// </summary>
        public void ShowInterAd()
        {
            if (PlayerPrefs.GetInt("NoAds") == 5)
            {
                Debug.Log(DebugTag + "show no ad");
                return;
            }

            // The first loaded ad in waterfall order is shown and its loaded flag cleared at once.
            // It cannot be picked twice, and the reload in its close handler passes the guard. If
            // none is loaded, nothing is shown and no load starts here.
            if (isAdmobOneLoaded)
            {
                Debug.Log(DebugTag +  " admob one show");
                admobInter_1.Show();
                isAdmobOneLoaded = false;
            }
            else if (isFbOneLoaded)
            {
                Debug.Log(DebugTag + " fb one show");
                fbInter_1.Show();
                isFbOneLoaded = false;
            }
            else if (isAdmobTwoLoaded)
            {
                Debug.Log(DebugTag + " admob two show");
                admobInter_2.Show();
                isAdmobTwoLoaded = false;
            }
            else if (isFbTwoLoaded)
            {
                Debug.Log(DebugTag + " fb two show");
                fbInter_2.Show();
                isFbTwoLoaded = false;
            }
            else if(AdMgr.Instance.applovininterisloaded)
            {
                // The next AppLovin ad is preloaded by AdMgr when the HIDDENINTER event arrives.
                AdMgr.Instance.applovininterisloaded = false;
                AppLovin.ShowInterstitial();
                Debug.Log(DebugTag + " AppLovin show");
            }
            else if (isFbThreeLoaded)
            {
                Debug.Log(DebugTag + " fb three show");
                fbInter_3.Show();
                isFbThreeLoaded = false;
            }
            else if (isAdmobThreeLoaded)
            {
                Debug.Log(DebugTag + " admob three show");
                admobInter_3.Show();
                isAdmobThreeLoaded = false;
            }
            return;
        }


        private AdRequest getAdmobRequest ()
        {
            // A fresh request with nothing added to the builder, built for each load.
            return new AdRequest.Builder().Build();
        }

        #region admobTable

        void LoadAdmobOneAd()
        {
            if (isAdmobOneLoading)
            {
                Debug.Log(DebugTag + " admob one is loading");
                return;
            }
            if(isAdmobOneLoaded)
            {
                Debug.Log(DebugTag + " admob one loaded not show");
                return;
            }
           
            // Set before the request so a call from a deadline, a fallback or a close handler
            // returns early while this load is out.
            isAdmobOneLoading = true;
            Debug.Log(DebugTag + "InitAdmobOne");
            //adview
            if (admobInter_1 != null)
            {
                // Each load uses a new ad object and destroys the previous one; the handlers are
                // attached before LoadAd so they are in place when the result arrives.
                admobInter_1.Destroy();
            }
            admobInter_1 = new GoogleMobileAds.Api.InterstitialAd(Admob_AD_1);
            //events
            admobInter_1.OnAdLoaded += InterstitialOnOnAdLoadedOne;
            admobInter_1.OnAdClosed += InterstitialOnOnAdCloseOne;
            admobInter_1.OnAdFailedToLoad += InterstitialOnOnAdFailedToLoadOne;

            Debug.Log(DebugTag + "admob one Load");
            admobInter_1.LoadAd(getAdmobRequest());
        }

        void LoadAdmobTwoAd()
        {
            if (isAdmobTwoLoading)
            {
                Debug.Log(DebugTag + " admob two is loading");
                return;
            }
            if (isAdmobTwoLoaded)
            {
                Debug.Log(DebugTag + " admob two loaded not show");
                return;
            }

            isAdmobTwoLoading = true;
            Debug.Log(DebugTag + "InitAdmobTwo");
            //adview
            if (admobInter_2 != null)
            {
                admobInter_2.Destroy();
            }
            admobInter_2 = new GoogleMobileAds.Api.InterstitialAd(Admob_AD_2);
            //events
            admobInter_2.OnAdLoaded += InterstitialOnOnAdLoadedTwo;
            admobInter_2.OnAdClosed += InterstitialOnOnAdCloseTwo;
            admobInter_2.OnAdFailedToLoad += InterstitialOnOnAdFailedToLoadTwo;

            Debug.Log(DebugTag + "admob two Load");
            admobInter_2.LoadAd(getAdmobRequest());
        }


        void LoadAdmobThreeAd()
        {
            if (isAdmobThreeLoading)
            {
                Debug.Log(DebugTag + " admob three is loading");
                return;
            }
            if (isAdmobThreeLoaded)
            {
                Debug.Log(DebugTag + " admob three loaded not show");
                return;
            }

            isAdmobThreeLoading = true;
            Debug.Log(DebugTag + "InitAdmobThree");
            //adview
            if (admobInter_3 != null)
            {
                admobInter_3.Destroy();
            }
            admobInter_3 = new GoogleMobileAds.Api.InterstitialAd(Admob_AD_3);
            //events
            admobInter_3.OnAdLoaded += InterstitialOnOnAdLoadedThree;
            admobInter_3.OnAdClosed += InterstitialOnOnAdCloseThree;
            admobInter_3.OnAdFailedToLoad += InterstitialOnOnAdFailedToLoadThree;

            Debug.Log(DebugTag + "admob three Load");
            admobInter_3.LoadAd(getAdmobRequest());
        }
        //RoundOneAdmob
        private void InterstitialOnOnAdFailedToLoadOne(object sender, AdFailedToLoadEventArgs adFailedToLoadEventArgs)
        {
            GA_Ctrl.interAdsRequest(false);
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            Debug.Log(DebugTag + "admob one fail:" + adFailedToLoadEventArgs.Message);
            // The failure already cleared isAdmobOneLoading, so the five-second deadline later
            // does nothing and this handler alone moves the chain to FB slot one.
            LoadFbOneAd();
            Debug.Log(DebugTag + "admob one ad failed then load Fbone");
        }
        private void InterstitialOnOnAdLoadedOne(object sender, EventArgs eventArgs)
        {
            GA_Ctrl.interAdsRequest(true);
            // The slot's deadline then sees loading false and the chain stops here.
            isAdmobOneLoaded = true;
            isAdmobOneLoading = false;
            Debug.Log(DebugTag + "admob one success");
        }
        private void InterstitialOnOnAdCloseOne(object sender, EventArgs eventArgs)
        {
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            Debug.Log(DebugTag + "admob one closed");
            // A closed ad reloads only its own slot; the chain does not restart from slot one.
            LoadAdmobOneAd();
        }

        //RoundTwoAdmob
        private void InterstitialOnOnAdFailedToLoadTwo(object sender, AdFailedToLoadEventArgs adFailedToLoadEventArgs)
        {
            GA_Ctrl.interAdsRequest(false);
            isAdmobTwoLoaded = false;
            isAdmobTwoLoading = false;
            Debug.Log(DebugTag + "admob two fail:" + adFailedToLoadEventArgs.Message);
            LoadFbTwoAd();
            Debug.Log(DebugTag + "admob two ad failed then load Fbtwo");
        }
        private void InterstitialOnOnAdLoadedTwo(object sender, EventArgs eventArgs)
        {
            GA_Ctrl.interAdsRequest(true);
            isAdmobTwoLoaded = true;
            isAdmobTwoLoading = false;
            Debug.Log(DebugTag + "admob two success");
        }
        private void InterstitialOnOnAdCloseTwo(object sender, EventArgs eventArgs)
        {
            isAdmobTwoLoaded = false;
            isAdmobTwoLoading = false;
            Debug.Log(DebugTag + "admob two closed");
            LoadAdmobTwoAd();
        }

        //RoundThreeAdmob
        private void InterstitialOnOnAdFailedToLoadThree(object sender, AdFailedToLoadEventArgs adFailedToLoadEventArgs)
        {
            // Admob slot three ends the waterfall, so a failure here starts no other source.
            GA_Ctrl.interAdsRequest(false);
            isAdmobThreeLoaded = false;
            isAdmobThreeLoading = false;
            Debug.Log(DebugTag + "admob three fail:" + adFailedToLoadEventArgs.Message);
        }
        private void InterstitialOnOnAdLoadedThree(object sender, EventArgs eventArgs)
        {
            GA_Ctrl.interAdsRequest(true);
            isAdmobThreeLoaded = true;
            isAdmobThreeLoading = false;
            Debug.Log(DebugTag + "admob three success");
        }
        private void InterstitialOnOnAdCloseThree(object sender, EventArgs eventArgs)
        {
            isAdmobThreeLoaded = false;
            isAdmobThreeLoading = false;
            Debug.Log(DebugTag + "admob three closed");
            LoadAdmobThreeAd();
        }
        #endregion

        #region facebook
        /// <summary>
        /// Fb one
        /// </summary>
        private void LoadFbOneAd()
        {
            if (isFbOneLoading)
            {
                Debug.Log(DebugTag + " fb one is loading");
                return;
            }
            if (isFbOneLoaded)
            {
                Debug.Log(DebugTag + " fb one loaded not show");
                return;
            }
            // Set before the new ad object is built, so calls from deadlines or fallbacks return
            // early while this load is out.
            isFbOneLoading = true;
            if (fbInter_1 != null)
            {
                fbInter_1.Dispose();
            }
            fbInter_1 = new AudienceNetwork.InterstitialAd(FB_AD_1);
            fbInter_1.Register(adGO);

            // The callbacks are assigned on the fresh object; each updates this slot's flags and
            // passes true or false to GA_Ctrl.interAdsRequest.
            fbInter_1.InterstitialAdDidLoad = delegate ()
            {
                Debug.Log(DebugTag + "FB one ad loaded.");
                isFbOneLoaded = true;
                isFbOneLoading = false;
                GA_Ctrl.interAdsRequest(true);
            };
            fbInter_1.InterstitialAdDidFailWithError = delegate (string error)
            {
                Debug.Log(DebugTag + "FB onw ad failed to load with error: " + error);
                isFbOneLoaded=false;
                isFbOneLoading = false;
                GA_Ctrl.interAdsRequest(false);
                
                // A no-fill becomes a ten-minute cooldown: the loading flag goes back to true, so
                // LoadFbOneAd returns early until FbDelay600SRequest clears it. A no-fill at t=0
                // blocks the slot until t=600, yet the fallback to Admob slot two below still
                // runs.
                if (error.ToLower().Contains("no fill"))
                {
                    Debug.Log(DebugTag + "FB one ad failed with no fill");
                    isFbOneLoading = true;
                   AdMgr.Instance.StartCoroutine(FbDelay600SRequest(() => isFbOneLoading = false));
                }
                LoadAdmobTwoAd();
                Debug.Log(DebugTag + "FB onw ad failed then load admobtwo");
            };
            // ShowInterAd already cleared isFbOneLoaded, so this reload passes the guard unless a
            // cooldown is running.
            fbInter_1.InterstitialAdDidClose = delegate ()
            {
                Debug.Log(DebugTag + "FB one ad closed.");
                LoadFbOneAd();
            };

            Debug.Log(DebugTag + "FB one Load");
            fbInter_1.LoadAd();
        }

        /// <summary>
        /// Runs on AdMgr's object; after 600 seconds the callback sets the slot's loading flag back
        /// to false.
        /// </summary>
        IEnumerator FbDelay600SRequest(Action onDelayEnd)
        {
            yield return new WaitForSeconds(600);
            onDelayEnd();
        }

        private void LoadFbTwoAd()
        {
            if (isFbTwoLoading)
            {
                Debug.Log(DebugTag + " fb two is loading");
                return;
            }
            if (isFbTwoLoaded)
            {
                Debug.Log(DebugTag + " fb two loaded not show");
                return;
            }
            isFbTwoLoading = true;
            if (fbInter_2 != null)
            {
                fbInter_2.Dispose();
            }
            fbInter_2 = new AudienceNetwork.InterstitialAd(FB_AD_2);
            fbInter_2.Register(adGO);

            fbInter_2.InterstitialAdDidLoad = delegate ()
            {
                Debug.Log(DebugTag + "FB two ad loaded.");
                GA_Ctrl.interAdsRequest(true);
                isFbTwoLoaded = true;
                isFbTwoLoading = false;
            };
            fbInter_2.InterstitialAdDidFailWithError = delegate (string error)
            {
                Debug.Log(DebugTag + "FB two ad failed to load with error: " + error);
                isFbTwoLoaded = false;
                isFbTwoLoading = false;
                GA_Ctrl.interAdsRequest(false);
                
                // Same cooldown as slot one; during it FbTwoTimeOut sees the flag true and moves
                // on to AppLovin.
                if (error.ToLower().Contains("no fill"))
                {
                    Debug.Log(DebugTag + "FB two ad failed with no fill");
                    isFbTwoLoading = true;
                    AdMgr.Instance.StartCoroutine(FbDelay600SRequest(() => isFbTwoLoading = false));
                }
                // FB slot two falls back to AppLovin, which loads only when AdMgr shows it neither
                // loading nor loaded.
                loadapplovinads();
                Debug.Log(DebugTag + "FB two ad failed then load applovin");
            };
            fbInter_2.InterstitialAdDidClose = delegate ()
            {
                Debug.Log(DebugTag + "FB two ad closed.");
                LoadFbTwoAd();
            };
            Debug.Log(DebugTag + "FB two Load");
            fbInter_2.LoadAd();
        }

        /// <summary>
        /// Public because AdMgr calls it when an AppLovin interstitial fails to load.
        /// </summary>
        public void LoadFbThreeAd()
        {
            if (isFbThreeLoading)
            {
                Debug.Log(DebugTag + " fb three is loading");
                return;
            }
            if (isFbThreeLoaded)
            {
                Debug.Log(DebugTag + " fb three loaded not show");
                return;
            }
            isFbThreeLoading = true;
            if (fbInter_3 != null)
            {
                fbInter_3.Dispose();
            }
            fbInter_3 = new AudienceNetwork.InterstitialAd(FB_AD_3);
            fbInter_3.Register(adGO);

            fbInter_3.InterstitialAdDidLoad = delegate ()
            {
                Debug.Log(DebugTag + "FB three ad loaded.");
                GA_Ctrl.interAdsRequest(true);
                isFbThreeLoaded = true;
                isFbThreeLoading = false;
            };
            fbInter_3.InterstitialAdDidFailWithError = delegate (string error)
            {
                Debug.Log(DebugTag + "FB three ad failed to load with error: " + error);
                isFbThreeLoaded = false;
                isFbThreeLoading = false;
                GA_Ctrl.interAdsRequest(false);
               
                // Same ten-minute no-fill cooldown as the other FB slots.
                if (error.ToLower().Contains("no fill"))
                {
                    Debug.Log(DebugTag + "FB three ad failed with no fill");
                    isFbThreeLoading = true;
                    AdMgr.Instance.StartCoroutine(FbDelay600SRequest(() => isFbThreeLoading = false));
                }

                // FB slot three falls back to Admob slot three, the last source.
                LoadAdmobThreeAd();
                Debug.Log(DebugTag + "FB three ad failed then load admobthree");
            };
            fbInter_3.InterstitialAdDidClose = delegate ()
            {
                Debug.Log(DebugTag + "FB three ad closed.");
                LoadFbThreeAd();
            };
            Debug.Log(DebugTag + "FB three Load");
            fbInter_3.LoadAd();
        }
        #endregion
    }
}
