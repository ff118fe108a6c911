/*
 * Loads ad tuning values from a remote JSON endpoint once at startup. Start keeps the object
 * across scene loads, stamps the first-run install time in PlayerPrefs and sets default values. If
 * the network is reachable, LoadProcess then fetches the config and overwrites the static
 * properties. Other code reads these static properties, which hold the defaults until the request
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using SimpleJSON;

public class RemoteConfig : MonoBehaviour
{
    private const string INSTALLTIME_KEY = "HW_InstallTime";

    private static string NativeFBMissClickPrKey = "nfmcpr";
    /// <summary>
    /// Native fb的错误点击概率
    /// </summary>
    public static int NativeFBMissClickPr { get; private set; }

    private static string NativeMVMissClickPrKey = "mvncpr";
    /// <summary>
    /// Native mv的错误点击概率
    /// </summary>
    public static int NativeMVMissClickPr { get; private set; }

    private static string NewUserNoAdTimeKey = "noadtime";
    /// <summary>
    /// 新用户不显示广告时间/小时
    /// </summary>
    public static int NewUserNoAdTime { get; private set; }

    private static string ApplovinAdsKey = "applovinad";
    /// <summary>
    /// 是否启用applovin广告，1表示启用，0表示不启用
    /// </summary>
    public static int ApplovinAds { get; private set; }

    private static string InterAdsInteralKey = "interadsinteral";
    /// <summary>
    /// 插屏广告的间隔时间
    /// </summary>
    public static int InterAdsInteral { get; private set; }

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        if (GetInstallTime() == 0L)
        {
            // The install time is stored as a string of Unix seconds because PlayerPrefs has no
            // long setter. A stored value of 0 would be rewritten on the next start.
            PlayerPrefs.SetString(INSTALLTIME_KEY, GetSecondsByCurrentTime().ToString());
        }
        //默认值，当没有联网、或者联网访问接口超时、或者服务器出错时候，就使用此值。
        NativeFBMissClickPr = 0;
        NativeMVMissClickPr = 0;
        NewUserNoAdTime = 0;
        ApplovinAds = 0;
        InterAdsInteral = 30; //30秒

        // Without a connection the defaults stay in place, since this request is made only from
        // Start.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        StartCoroutine(LoadProcess());
    }


    IEnumerator LoadProcess()
    {
        Debug.Log("Server request");
        string url = "http://remote-config.example/api.php/index/config/appid/APP_ID";
        WWW www = new WWW(url);
        // Yielding the WWW suspends the coroutine until the download finishes.
        yield return www;
        string configStr = www.text;
        Debug.Log("Server:" + configStr);
        try
        {
            // Values are assigned one by one. If a later line throws, keys read before it keep
            // their new values and the rest keep their defaults.
            JSONNode json = JSONNode.Parse(configStr);
            NativeFBMissClickPr = json[NativeFBMissClickPrKey].AsInt;
            NativeMVMissClickPr = json[NativeMVMissClickPrKey].AsInt;
            NewUserNoAdTime = json[NewUserNoAdTimeKey].AsInt;
            ApplovinAds = json[ApplovinAdsKey].AsInt;
            InterAdsInteral = json[InterAdsInteralKey].AsInt;
        }
        catch (Exception ex)
        {
            Debug.LogError("Server Error:" + ex.Message);
        }
    }


    public static long GetInstallTime()
    {
        if (PlayerPrefs.HasKey(INSTALLTIME_KEY))
        {
            // long.Parse throws if the stored string is not a number. The 0 fallback applies only
            // when the key is absent.
            return long.Parse(PlayerPrefs.GetString(INSTALLTIME_KEY, "0"));
        }
        return 0;
    }

    public static long GetSecondsByCurrentTime()
    {
        DateTime StartTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return (int)(DateTime.UtcNow - StartTime).TotalSeconds;
    }

    public static int StringToInt(string val, int defVal)
    {
        int ret;
        // For example, "12" gives 12, while "abc" or null gives defVal.
        if (int.TryParse(val, out ret))
        {
            return ret;
        }
        else
        {
            return defVal;
        }
    }

}
