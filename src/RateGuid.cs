/*
 * Shows a rate-the-app prompt after player deaths. Every Start counts one death in a static
 * counter shared across instances. The prompt appears on the third death with a close button and
 * on the eighth without one, unless the player already rated or a No was recorded less than a day
 * ago. No stores the current time to start that day, while Yes marks the player as rated and opens
 * the store page; both report the choice with the last round's stats.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RateGuid : MonoBehaviour
{
    public Button CloseBtn;
    public Button YesBtn;
    public Button NoBtn;

    static int DeadCount = 0;
    public static bool IsRateGuidShow = false;

    string RateUrl_Android = "https://play.google.com/store/apps/details?id=" + "APP_PACKAGE_ID";
    string RateUrl_IOS = "itms-apps://itunes.apple.com/app/idAPP_STORE_ID";// 苹果设置

    void Start()
    {
        DeadCount++;
        if (GlobalPersistanceData.IsRate)
        {
            return;
        }
        long lastShowTime = GlobalPersistanceData.LastShowRateTime;
        // 86400 seconds is one day. With the last No at 1000 and now at 50000, the gap is 49000,
        // so nothing is shown or wired up.
        if (GetSecondsByCurrentTime() - lastShowTime < 86400L)
        {
            return;
        }
        if (DeadCount == 3)
        {
            CloseBtn.gameObject.SetActive(true);
            Show();
        }
        else if (DeadCount == 8)
        {
            CloseBtn.gameObject.SetActive(false);
            Show();
        }
        // Listeners are attached whenever the early returns are passed, whether or not the prompt
        // is shown this time.
        CloseBtn.onClick.AddListener(Hide);
        NoBtn.onClick.AddListener(() =>
        {
            GA_Ctrl.Evaluationpage(false, TankCtrl.LastRoundDiedGameTime, PlayerDiedUICtrl.LastKillCount, ChartCtrl.MyRanking);
            GlobalPersistanceData.LastShowRateTime = GetSecondsByCurrentTime();
            Hide();
        });
        YesBtn.onClick.AddListener(() =>
        {
            GA_Ctrl.Evaluationpage(true, TankCtrl.LastRoundDiedGameTime, PlayerDiedUICtrl.LastKillCount, ChartCtrl.MyRanking);
            GlobalPersistanceData.IsRate = true;
            Hide();
            Application.OpenURL(RateUrl_Android);
        });
    }


    static long GetSecondsByCurrentTime()
    {
        System.DateTime StartTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        // Returns seconds since the Unix epoch in UTC, the same scale that LastShowRateTime is
        // stored in.
        return (int)(System.DateTime.UtcNow - StartTime).TotalSeconds;
    }

    public void Show()
    {
        IsRateGuidShow = true;
        var canvasGroup = GetComponent<CanvasGroup>();
        // Show fades in over half a second with DOTween, while Hide drops alpha to 0 at once.
        canvasGroup.DOFade(1, 0.5f);
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    public void Hide()
    {
        IsRateGuidShow = false;
        var canvasGroup = GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }
}
