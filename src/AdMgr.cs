/*
 * Keeps one ad manager alive across scene loads. It owns an interstitial handler and a rewarded
 * video handler, requests both at startup and every 60 seconds, and passes their results to
 * IAP_Ad. Start must run first: it sets the static Instance, which InterAd uses to run its
 * coroutines and to reach the AppLovin interstitial flags, and it creates the listener objects
 * both handlers need before the first load. AppLovin events arrive as strings in
 * onAppLovinEventReceived, which updates those flags and starts reloads or the fallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AdMgr : MonoBehaviour
{
    private readonly String DebugTag = "AdMgr ";
    [HideInInspector]
    public static AdMgr Instance;
    /// <summary>
    /// AppLovin flags shared with InterAd, which checks the interstitial pair before preloading and
    /// when choosing what to show; onAppLovinEventReceived updates them.
    /// </summary>
    public bool applovinrwisloading = false;
    public bool applovinrwisloaded = false;
    public bool applovininterisloading = false;
    public bool applovininterisloaded = false;
    private QUARONEX.InterAd interAd = null;
    private QUARONEX.RewardVideoAd rewardVideoAd = null;
    private int diedCount = 0;
    private long lastShowInterTime = 0;
    private bool applovininit = false;
    private void Awake()
    {

    }

    // Use this for initialization
    private void Start()
    {
        // A later copy returns here without creating handlers or surviving scene loads, so only
        // the first instance loads or shows ads.
        if (Instance != null)
        {
            return;
        }

        DontDestroyOnLoad(gameObject);
        if (Instance == null)
        {
            Instance = this;
        }

        interAd = new QUARONEX.InterAd();
        interAd.Init();

        rewardVideoAd = new QUARONEX.RewardVideoAd();
        rewardVideoAd.Init();
        rewardVideoAd.OnRewardedAd += OnRewardedAd;
        rewardVideoAd.OnRewardedAd2 += OnRewardedAd2;
        rewardVideoAd.OnRewardedAd3 += OnRewardedAd3;
        rewardVideoAd.OnRewardAdStatusChange += OnRewardAdStatusChange;
        rewardVideoAd.onRewardPlayFailed += onRewardPlayFailed;

        // Both listener objects are assigned before LoadAd starts, because its first pass runs at
        // once and each FB slot registers on adGO when it loads.
        var interGO = new GameObject("InterGO");
        interGO.transform.parent = transform;
        interAd.adGO = interGO;
        var rewardGO = new GameObject("RewardGO");
        rewardGO.transform.parent = transform;
        rewardVideoAd.adGO = rewardGO;

        //applovinad init
        AppLovin.InitializeSdk();
        Debug.Log("ApplovinInit初始化");
        AppLovin.SetUnityAdListener(gameObject.name);
        StartCoroutine(LoadAd());
    }

    IEnumerator TestPurchaser()
    {
        yield return new WaitForSeconds(5);
        IAP_Ad.BuySuccess("commodity2");
    }


    public bool IsRewardLoaded
    {
        get { return rewardVideoAd != null && rewardVideoAd.IsRewardVideoAdLoaded(); }
    }

    /// <summary>
    /// 加载原生广告
    /// </summary>
    public void LoadNativeAd()
    {
        if (QUARONEX.NativeAd.Instance != null)
        {
            QUARONEX.NativeAd.Instance.LoadNativeAd();
        }
    }

    /// <summary>
    /// 展示原生广告
    /// </summary>
    public void ShowNativeAd()
    {
        if (QUARONEX.NativeAd.Instance != null)
        {
            QUARONEX.NativeAd.Instance.ShowNativeAd();
        }
    }

    /// <summary>
    /// 隐藏原生广告
    /// </summary>
    public void HideNativeAd(bool isAfterShowNativeAd)
    {
        if (QUARONEX.NativeAd.Instance != null)
        {
            Debug.Log("NativeAd Mobvista GoMain2");
            QUARONEX.NativeAd.Instance.Hide(isAfterShowNativeAd);
        }
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public void ShowInterAd()
    {
        // Shows on every even call, or once RemoteConfig.NativeFBMissClickPr seconds have passed
        // since the last show. With a threshold of 30 and a show at t=1000, a third call at t=1010
        // is skipped (3 is odd, 10 < 30) and the fourth call shows. Because lastShowInterTime
        // starts at 0, the first call shows unless the threshold exceeds the current Unix time.
        diedCount++;
        if (diedCount % 2 == 0 || GetSecondsByCurrentTime() - lastShowInterTime >= RemoteConfig.NativeFBMissClickPr)
        {
            Debug.Log("InterAd showtime" + RemoteConfig.NativeFBMissClickPr);
            // Stamped even when InterAd has no loaded ad to show, which restarts the wait.
            lastShowInterTime = GetSecondsByCurrentTime();
            interAd.ShowInterAd();
        }
        else
        {
            Debug.Log("InterAd not show. DiedCount:" + diedCount + " time:" + (GetSecondsByCurrentTime() - lastShowInterTime));
        }
        return;

    }

    /// <summary>
    /// 展示激励视频广告
    /// </summary>
    public void ShowRewardAd()
    {
        rewardVideoAd.ShowRewardVideoAd();
    }

    IEnumerator LoadAd()
    {
        // Loops for the life of this object; InterAd skips slots already loading or loaded, so
        // repeated passes don't stack interstitial requests.
        while (true)
        {
            Debug.Log(DebugTag + "LoadAd");
            interAd.LoadInterAd();
            rewardVideoAd.LoadRewardVideoAd();
            yield return new WaitForSeconds(60);
        }
    }

    private void OnRewardedAd()
    {
        IAP_Ad.ADPlaySuccess();
    }

    private void OnRewardedAd2()
    {
        IAP_Ad.ADPlaySuccess();
    }
    private void OnRewardedAd3()
    {
        IAP_Ad.ADPlaySuccess();
    }
    private void OnRewardAdStatusChange()
    {
        IAP_Ad.SetIsVideoADPlayable(IsRewardLoaded);
    }

    private void onRewardPlayFailed()
    {
        IAP_Ad.ADPlayFailed();
    }
    /// <summary>
    /// The checks are separate substring matches rather than else-if, so every marker found in one
    /// event string runs its branch.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            Debug.Log("RewardVideoAd applovin play success");
        }
        if (ev.Contains("LOADEDREWARDED"))
        {
            Debug.Log("RewardVideoAd applovin load success");
            applovinrwisloaded = true;
        }
        if (ev.Contains("LOADREWARDEDFAILED"))
        {
            Debug.Log("RewardVideoAd applovin load fail");
            applovinrwisloaded = false;
            applovinrwisloading = false;
            Debug.Log(DebugTag + "Applovinloadfailed");
        }
        // A closed AppLovin rewarded video is reported as a completed play, then the next one is
        // requested at once.
        if (ev.Contains("HIDDENREWARDED"))
        {
            Debug.Log("RewardVideoAd applovin close");
            rewardVideoAd.OnRewardAdPlaySuccess();
            AppLovin.LoadRewardedInterstitial();
            applovinrwisloading = true;
            Debug.Log("RewardVideoAd applovin 重新请求视频");
        }
        if (ev.Contains("LOADEDINTER"))
        {
            GA_Ctrl.interAdsRequest(true);
            applovininterisloading = false;
            applovininterisloaded = true;
        }
        // A failed AppLovin interstitial moves the waterfall on to FB slot three, the same step
        // InterAd's AppLovin deadline takes.
        if (ev.Contains("LOADINTERFAILED"))
        {
            applovininterisloading = false;
            applovininterisloaded = false;
            GA_Ctrl.interAdsRequest(false);
            interAd.LoadFbThreeAd();
            Debug.Log(DebugTag + "applovin ad failed then load FBthree");
        }
        if (ev.Contains("HIDDENINTER"))
        {
            // Marks the next preload as loading so InterAd.loadapplovinads won't request another
            // meanwhile.
            AppLovin.PreloadInterstitial();
            applovininterisloading = true;
            Debug.Log("interadsAPPLOVIN重新请求插屏");
        }
    }
    private static long GetSecondsByCurrentTime()
    {
        DateTime StartTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);    //获取时间戳
        return (int)(DateTime.UtcNow - StartTime).TotalSeconds;
    }
}
