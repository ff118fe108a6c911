using UnityEngine;
using System;
using GoogleMobileAds.Api;
using AudienceNetwork;

namespace QUARONEX
{
    public class RewardVideoAd
    {
        public GameObject adGO;

        //两个fb的 一个admob 一个applovin

        public event Action OnRewardedAd;
        public event Action OnRewardedAd2;
        public event Action OnRewardedAd3;
        public event Action OnRewardAdStatusChange;
        public event Action onRewardPlayFailed;

        private string DebugTag = "RewardVideoAd ";

        private string FB_AD_1 = string.Empty;
        private string FB_AD_2 = string.Empty;
        private string FB_AD_1_ANDROID = "YOUR_FB_REWARDED_PLACEMENT_ID_ANDROID_1";
        private string FB_AD_2_ANDROID = "YOUR_FB_REWARDED_PLACEMENT_ID_ANDROID_2";
        private string FB_AD_2_IOS = "YOUR_FB_REWARDED_PLACEMENT_ID_IOS_2";
        

        private string Admob_AD_1 = string.Empty;
        private string Admob_AD_1_ANDROID = "YOUR_ADMOB_REWARDED_UNIT_ID_ANDROID";
        private string Admob_AD_1_IOS = "YOUR_ADMOB_REWARDED_UNIT_ID_IOS";
       

        private RewardedVideoAd FB_RewardVideoAd_1;
        private RewardedVideoAd FB_RewardVideoAd_2;
        private GoogleMobileAds.Api.RewardBasedVideoAd Admob_RewardVideoAd_1;

        private bool isFbOneLoading = false;
        private bool isFbTwoLoading = false;
        private bool isAdmobOneLoading = false;

        private bool isFbOneLoaded = false;
        private bool isFbTwoLoaded = false;
        private bool isAdmobOneLoaded = false;

        private bool IsNoAd = false;

        public bool isAdmobOnePlaySuccess = false;
        private bool isFbPlaySuccess = false;

        public void Init()
        {
#if UNITY_ANDROID 
            FB_AD_1 = FB_AD_1_ANDROID;
            FB_AD_2 = FB_AD_2_ANDROID;
            Admob_AD_1 = Admob_AD_1_ANDROID;
#elif UNITY_IOS
            FB_AD_2 = FB_AD_2_IOS;
            Admob_AD_1 = Admob_AD_1_IOS;
#endif
            Debug.Log(DebugTag + "init");
            InitAdmobOne();
        }

        /// <summary>
        /// 广告播放成功回调
        /// </summary>
        public void OnRewardAdPlaySuccess()
        {
            if (OnRewardedAd3 != null)
            {
                OnRewardedAd3();
            }
        }

        public void LoadRewardVideoAd()
        {
            Debug.Log(DebugTag + "rewardVideo load");
            if (IsNoAd)
            {
                return;
            }

            LoadFBOneAd();

            LoadFBTwoAd();

            LoadAdmobOneAd();

            LoadAppLovinAd();
        }

        public void ShowRewardVideoAd()
        {
            if (IsNoAd)
            {
                Debug.Log(DebugTag + "show no ad");
                return;
            }

            if (isFbTwoLoaded)
            {
                Debug.Log(DebugTag + " fb two show");
                FB_RewardVideoAd_2.Show();
            }
            else if (isFbOneLoaded)
            {
                Debug.Log(DebugTag + " fb one show");
                FB_RewardVideoAd_1.Show();
            }
            else if (AdMgr.Instance.applovinrwisloaded)
            {
                AdMgr.Instance.applovinrwisloaded = false;
                AppLovin.ShowRewardedInterstitial();
                Debug.Log(DebugTag + " AppLovin reward show");
            }
            else if (isAdmobOneLoaded)
            {
                Debug.Log(DebugTag + " admob one show");
                Admob_RewardVideoAd_1.Show();
            }

            
        }

        

        public bool IsRewardVideoAdLoaded()
        {
            return isFbOneLoaded || isFbTwoLoaded || isAdmobOneLoaded || AdMgr.Instance.applovinrwisloaded;
        }

        #region Admob1

        private void InitAdmobOne()
        {
            Admob_RewardVideoAd_1 = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;

            Admob_RewardVideoAd_1.OnAdLoaded += HandleRewardBasedVideoLoadedOne;
            Admob_RewardVideoAd_1.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoadone;
            Admob_RewardVideoAd_1.OnAdClosed += HandleRewardBasedVideoClosed;
            Admob_RewardVideoAd_1.OnAdRewarded += HandleRewardBasedVideoToSuccessone;
        }

        private void HandleRewardBasedVideoLoadedOne(object sender, System.EventArgs args)
        {
            Debug.Log(DebugTag + "admob one load success");
            //广告已加载成功
            isAdmobOneLoaded = true;
            isAdmobOneLoading = false;

            if (OnRewardAdStatusChange != null)
            {
                OnRewardAdStatusChange();
            }
        }

        private void HandleRewardBasedVideoFailedToLoadone(object sender, AdFailedToLoadEventArgs args)
        {
            Debug.Log(DebugTag + "admob one load failed:" + args.Message);
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            if (OnRewardAdStatusChange != null)
            {
                OnRewardAdStatusChange();
            }
        }

        private void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
        {
           
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            if (OnRewardAdStatusChange != null)
            {
                OnRewardAdStatusChange();
            }

            if (isAdmobOnePlaySuccess)
            {
                isAdmobOnePlaySuccess = false;
                Debug.Log(DebugTag + "admob one closed fuhuo");
                OnRewardedAd2();
            }
            else
            {
                Debug.Log(DebugTag + "admob one closed bufuhuo");
                onRewardPlayFailed();
            }
        }

        //播放成功回调
        private void HandleRewardBasedVideoToSuccessone(object sender, Reward args)
        {
            isAdmobOneLoaded = false;
            isAdmobOneLoading = false;
            isAdmobOnePlaySuccess = true;

            Debug.Log(DebugTag + "admob one play success");
        }

        AdRequest getAdmobRequest()
        {
            return new AdRequest.Builder().Build();
        }

        #endregion

        #region AppLovin

        private void LoadAppLovinAd()
        {
            if (AdMgr.Instance.applovinrwisloaded)
            {
                return;
            }

            if (AdMgr.Instance.applovinrwisloading)
            {
                return;
            }

            AdMgr.Instance.applovinrwisloading = true;

            Debug.Log(DebugTag + "AppLovin reward load");

            AppLovin.LoadRewardedInterstitial();
        }

        #endregion

        #region Admob1

        private void LoadAdmobOneAd()
        {
            if (isAdmobOneLoaded)
            {
                return;
            }

            if (isAdmobOneLoading)
            {
                return;
            }

            isAdmobOneLoading = true;

            Debug.Log(DebugTag + "admob one load");
            Admob_RewardVideoAd_1.LoadAd(getAdmobRequest(), Admob_AD_1);
        }

        #endregion

        #region FB

        private void LoadFBOneAd()
        {
            if (isFbOneLoading)
            {
                Debug.Log(DebugTag + "fbone is loading");
                return;
            }

            if (isFbOneLoaded)
            {
                Debug.Log(DebugTag + "fbone is loaded not show");
                return;
            }

            isFbOneLoading = true;

            Debug.Log(DebugTag + "fbone is load");

            if (FB_RewardVideoAd_1 != null)
            {
                FB_RewardVideoAd_1.Dispose();
            }
            FB_RewardVideoAd_1 = new RewardedVideoAd(FB_AD_1);
            FB_RewardVideoAd_1.Register(adGO);


            FB_RewardVideoAd_1.RewardedVideoAdDidLoad = () =>
            {
                Debug.Log(DebugTag + "fbone is loaded");
                isFbOneLoaded = true;
                isFbOneLoading = false;

                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };

            FB_RewardVideoAd_1.RewardedVideoAdDidFailWithError = (error) =>
            {
                Debug.Log(DebugTag + "fbone is failed:" + error);
                isFbOneLoaded = false;
                isFbOneLoading = false;

                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };

            FB_RewardVideoAd_1.RewardedVideoAdDidClose = () =>
            {
                isFbOneLoaded = false;

                Debug.Log(DebugTag + "Ad is playFial");
                // Closed before it completed: the waiting callback gets the failure.
                if (!isFbPlaySuccess)
                {
                    onRewardPlayFailed();
                }
                isFbPlaySuccess = false;
            };

            FB_RewardVideoAd_1.RewardedVideoAdComplete = () =>
            {
                Debug.Log(DebugTag + "Ad is playSuccess");
                isFbPlaySuccess = true;
                if (OnRewardedAd != null)
                {
                    OnRewardedAd();
                }
            };

            FB_RewardVideoAd_1.LoadAd();
        }

        void LoadFBTwoAd()
        {
            if (isFbTwoLoaded)
            {
                Debug.Log(DebugTag + "fbtwo is loaded not show");
                return;
            }

            if (isFbTwoLoading)
            {
                Debug.Log(DebugTag + "fbtwo is loading");
                return;
            }

            isFbTwoLoading = true;

            Debug.Log(DebugTag + "fbtwo is load");

            if (FB_RewardVideoAd_2 != null)
            {
                FB_RewardVideoAd_2.Dispose();
            }
            FB_RewardVideoAd_2 = new RewardedVideoAd(FB_AD_2);
            FB_RewardVideoAd_2.Register(adGO);


            FB_RewardVideoAd_2.RewardedVideoAdDidLoad = () =>
            {
                Debug.Log(DebugTag + "fbtwo is loaded");
                isFbTwoLoaded = true;
                isFbTwoLoading = false;

                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };

            FB_RewardVideoAd_2.RewardedVideoAdDidFailWithError = (error) =>
            {
                isFbTwoLoaded = false;
                isFbTwoLoading = false;

                Debug.Log(DebugTag + "fbtwo is failed");

                if (OnRewardAdStatusChange != null)
                {
                    OnRewardAdStatusChange();
                }
            };

            FB_RewardVideoAd_2.RewardedVideoAdDidClose = () =>
            {
                isFbTwoLoaded = false;

                Debug.Log(DebugTag + "Ad is playFial");
                if (!isFbPlaySuccess)
                {
                    onRewardPlayFailed();
                }
                isFbPlaySuccess = false;
            };

            FB_RewardVideoAd_2.RewardedVideoAdComplete = () =>
            {
                Debug.Log(DebugTag + "Ad is playSuccess");
                isFbPlaySuccess = true;
                if (OnRewardedAd != null)
                {
                    OnRewardedAd();
                }
            };

            FB_RewardVideoAd_2.LoadAd();
        }

        #endregion
    }
}
