// Stands in for the AppLovin Unity plugin's AppLovin class (plain stand-in: a requested ad loads; a shown
// interstitial closes; a shown rewarded ad is approved, then hidden). Results go, a frame later, to
// onAppLovinEventReceived(string) on the first live object with the listener's name, as the plugin's message does.
using UnityEngine;

public class AppLovin
{
    static string listener;

    public static void InitializeSdk() { }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static void PreloadInterstitial() { Send("LOADEDINTER"); }

    public static void ShowInterstitial() { Send("HIDDENINTER"); }

    public static void LoadRewardedInterstitial() { Send("LOADEDREWARDED"); }

    public static void ShowRewardedInterstitial()
    {
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        AdDispatch.Later(() =>
        {
            foreach (Transform t in EngineHost.ActiveComponents<Transform>())
            {
                if (t.gameObject.name != listener) continue;
                EngineHost.Send(t.gameObject, "onAppLovinEventReceived", ev);
                break;
            }
        });
    }
}
