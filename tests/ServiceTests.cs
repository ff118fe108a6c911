/*
 * Checks the services around the game mostly through the text they print, captured by Log: ads,
 * tap sounds, analytics, leaderboard sign-in and the music player. One test serves the remote
 * configuration from a local TCP listener that http_proxy points at. Another reaches private ad
 * fields by reflection to fire a load failure. The console writer and the proxy variable are put
 * back in finally blocks, so later tests in the process start from the usual state.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests
{
    /// <summary>
    /// Captures everything written to Console.Out while run executes. The previous writer is
    /// restored even when run throws, so a failed assertion inside run does not swallow later
    /// output.
    /// </summary>
    static string Log(Action run)
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void J30_VideosBecomePlayableAndInterstitialsStopAfterNoAds()
    {
        // Video ads are marked unplayable before boot, and the assertion expects boot to make them
        // playable again.
        IAP_Ad.SetIsVideoADPlayable(false);
        Game.Boot();
        Assert.True(IAP_Ad.IsVideoADPlayable.Value);

        // The install time is set 3600 seconds before now, and then the first interstitial is
        // requested.
        PlayerPrefs.SetString("HW_InstallTime", (RemoteConfig.GetSecondsByCurrentTime() - 3600).ToString());
        Assert.Contains("InterAd  admob one show", Log(IAP_Ad.ShowInterAd));
        EngineHost.Frames(3);

        // FB two fails with AppLovin idle: the chain's next step, AppLovin, is asked for an ad.
        BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
        // Reflection reaches AdMgr's private interAd object and calls its private LoadFbTwoAd. The
        // failure callback is then fired on the fbInter_2 ad, and one frame lets the chain react.
        object inter = typeof(AdMgr).GetField("interAd", own).GetValue(AdMgr.Instance);
        inter.GetType().GetMethod("LoadFbTwoAd", own).Invoke(inter, null);
        ((AudienceNetwork.InterstitialAd)inter.GetType().GetField("fbInter_2", own).GetValue(inter)).InterstitialAdDidFailWithError("Internal Error");
        EngineHost.Frame();
        Assert.True(AdMgr.Instance.applovininterisloaded);
        // NoAds set to 5, the value saved by the purchase in MenuTests, stops interstitials: the
        // log reports no ad and no show.
        PlayerPrefs.SetInt("NoAds", 5);
        string log = Log(IAP_Ad.ShowInterAd);
        Assert.Contains("InterAd show no ad", log);
        Assert.DoesNotContain("admob one show", log);
    }

    [Fact]
    public void ATapOnAMenuOrHudButtonPlaysTheTapSound()
    {
        Game.Boot();
        // Thirty frames after the first tap the match is running, so the second tap checks a HUD
        // button.
        Assert.Contains("PlayClipAtPoint TapAudio", Log(() => EngineHost.Tap("LimitModeBTN")));
        EngineHost.Frames(30);
        Assert.Contains("PlayClipAtPoint TapAudio", Log(() => EngineHost.Tap("SkillBTN")));
    }

    [Fact]
    public void TheSettlementShowsTheNativeAdLoadedWhenTheMatchBegan()
    {
        // 1000 damage from tank 100 ends the match for the player, and 60 frames let the
        // settlement come up. The settlement must show the loaded native ad, titled Sample ad, and
        // not the local wrapper.
        Game.Match();
        GlobalPersistanceData.IsRate = true;
        Game.Hurt(Game.Tank(MyInfoData.ID), 1000, Game.Tank(100));
        EngineHost.Frames(60);
        Assert.True(EngineHost.Tap("ClickToContinueBTN"));
        EngineHost.Frame();
        Assert.Equal("Sample ad", Game.Find<UnityEngine.UI.Text>("AdTitle").text);
        Assert.Null(Game.Find<Transform>("LocalAdWrapGo"));

        // Restarting after forty frames leaves no native ad wrapper behind.
        Assert.True(EngineHost.Tap("RestartBTN"));
        EngineHost.Frames(40);
        Assert.Null(Game.Find<Transform>("NativeAdWrapGo"));

        // The panel hidden again while the next ad is still loading: that ad comes and shows.
        AdMgr.Instance.ShowNativeAd();
        AdMgr.Instance.HideNativeAd(true);
        AdMgr.Instance.LoadNativeAd();
        AdMgr.Instance.HideNativeAd(true);
        EngineHost.Frame();
        AdMgr.Instance.LoadNativeAd();
        AdMgr.Instance.ShowNativeAd();
        // After this show-hide-load order, the final show must not fall back to the local ad
        // wrapper.
        Assert.Null(Game.Find<Transform>("LocalAdWrapGo"));
    }

    [Fact]
    public void J31_RemoteConfigTakesTheServersValues()
    {
        Game.Boot();
        // A one-request stand-in for the config server; the game reaches it through http_proxy.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        string request = null;
        // The task takes one connection, keeps the request line and skips headers up to the blank
        // line. It then answers with a fixed JSON body whose five values all differ, so each
        // assertion ties one key to one setting.
        Task.Run(() =>
        {
            using (TcpClient client = server.AcceptTcpClient())
            using (NetworkStream s = client.GetStream())
            {
                StreamReader reader = new StreamReader(s);
                request = reader.ReadLine();
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                byte[] body = Encoding.UTF8.GetBytes("{\"nfmcpr\": 20, \"mvncpr\": 10, \"noadtime\": 3600, \"applovinad\": 1, \"interadsinteral\": 45}");
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                s.Write(head, 0, head.Length);
                s.Write(body, 0, body.Length);
            }
        });
        // The old proxy value is saved first, then restored and the listener stopped in finally,
        // whatever the restart does.
        string proxy = Environment.GetEnvironmentVariable("http_proxy");
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        try
        {
            Game.Restart();
        }
        finally
        {
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            server.Stop();
        }
        // Through a proxy the request line carries the full URL, so only its end is compared.
        Assert.EndsWith("/api.php/index/config/appid/APP_ID HTTP/1.1", request);
        Assert.Equal(20, RemoteConfig.NativeFBMissClickPr);
        Assert.Equal(10, RemoteConfig.NativeMVMissClickPr);
        Assert.Equal(3600, RemoteConfig.NewUserNoAdTime);
        Assert.Equal(1, RemoteConfig.ApplovinAds);
        Assert.Equal(45, RemoteConfig.InterAdsInteral);
    }

    [Fact]
    public void J32_MenuActionsReachTheAnalyticsLog()
    {
        Game.Boot();
        string log = Log(() =>
        {
            EngineHost.Tap("OpenBTN");
            EngineHost.Tap("Tank1001");
            EngineHost.Tap("UnlockThisTankBTN");
        });
        // Opening settings logs a UI click, and trying to buy 1001 with no coins logs the tank buy
        // with False.
        Assert.Contains("AnalyzeLogic UIScene click set", log);
        Assert.Contains("AnalyzeLogic tankbuy tank_1001 False", log);
    }

    [Fact]
    public void J33_TheLeaderboardButtonAsksGameCenterToSignIn()
    {
        // The status is forced before boot, so the tap starts a sign-in, seen as Authenticating.
        KTGameCenter.SharedCenter().currentStatus = KTGameCenter.GCStatus.NotAuthenticated;
        Game.Boot();
        EngineHost.Tap("openBtn");
        Assert.True(EngineHost.Tap("GCBtn"));
        Assert.Equal(KTGameCenter.GCStatus.Authenticating, KTGameCenter.SharedCenter().currentStatus);
    }

    [Fact]
    public void J34_OneMusicPlayerLastsAcrossScenesAndSwitchesPlaylists()
    {
        string log = Log(() =>
        {
            Game.Boot();
            EngineHost.Tap("LimitModeBTN");
            EngineHost.Frames(3);
            SceneManager.LoadScene(0);
            EngineHost.Frames(3);
        });
        // The menu playlist must be logged before the game playlist. After scene 0 loads again,
        // exactly one active MusicCtrl remains, and it is the shared instance.
        int menu = log.IndexOf("MasterAudio: playlist mainmenu");
        Assert.True(menu >= 0 && log.IndexOf("MasterAudio: playlist game") > menu);
        Assert.Equal(new[] { MusicCtrl.Instance }, EngineHost.ActiveComponents<MusicCtrl>());
    }
}
