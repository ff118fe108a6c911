/*
 * Runs the post-death screen, which has two panels: C1 offers a revive with a countdown, and C2
 * shows the round's results. After a short delay, and after any rating prompt has closed, it
 * watches IAP_Ad.IsVideoADPlayable. If a video ad can play and GameCtrl still allows a revive, C1
 * opens and updateRevive counts down; otherwise C2 opens and an interstitial is requested. The
 * button handlers, that subscription and the countdown share the flags IsReviveClicked,
 * IsContinueClicked and IsShowInterAd, so the panel switches only once and the interstitial is
 * requested at most once. The static SetKillCountRewardCount writes through Instance, so Awake
 * must have run before it is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using Facebook.Unity;

public class PlayerDiedUICtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static SetKillCountRewardCount uses it without a
    /// null check.
    /// </summary>
    public static PlayerDiedUICtrl Instance;

    public Image ReviveTimeSprite;
    public Button ReviveBTN;
    public Button ReviveBTN_Circle;
    public Button ClickToContinueBTN;
    public Image Heart;
    /// <summary>
    /// ReviveTime is the full countdown length, and reviveTime is the time left; their ratio drives
    /// the fill, so with 10 and 2.5 left the fill is 0.25.
    /// </summary>
    public float ReviveTime = 10f;
    private float reviveTime = 10f;
    public Text KillCountText;
    public Text KillCoinCountText;
    /// <summary>
    /// Coins earned this round, set by SetKillCountRewardCount; the double-coin ad callback
    /// receives it, and it is doubled for display.
    /// </summary>
    public int KillCointCount = 0;
    public Text PlayerWhoKillMe;
    public Button RestartBTN;
    public Button WatchVideoBTN;
    public Button gotoMainUIBTN;
    public Text KillCoinCountText2, CoinCountX2;
    public Text KillCountText2;
    public Image MVP;

    /// <summary>
    /// C1 is the revive panel and C2 the results panel; each switch sets alpha, interactable and
    /// blocksRaycasts together so a hidden panel cannot catch taps.
    /// </summary>
    public CanvasGroup C1, C2;
    bool IsReviveClicked = false;
    bool IsContinueClicked = false;
    /// <summary>
    /// Set by whichever path first requests the interstitial (continue tap, no-video subscription
    /// or countdown timeout); once set, the playable subscription also stops switching panels.
    /// </summary>
    bool IsShowInterAd = false;
    public Button ShareBtn;
    /// <summary>
    /// The player's ranking is appended to this base when sharing.
    /// </summary>
    private string url = "http://share.game.example?rank=";
    void Awake()
    {

        Instance = this;
        // Stays hidden until the first playable value reaches the subscription in waitInit.
        WatchVideoBTN.gameObject.SetActive(false);
        StartCoroutine(waitInit());
    }

    /// <summary>
    /// Static, so the last kill count stays readable after this screen is destroyed.
    /// </summary>
    public static int LastKillCount=0;
    public void DestoryUI(){
        Destroy(gameObject);

    }
    void Start()
    {
        // IsReviveClicked is set first so that neither the countdown's timeout branch nor the
        // playable subscription replaces the revive panel; the outcome of the revive is left to
        // the AdCallbackRevive passed to ShowAD.
        this.ReviveBTN.onClick.AddListener(delegate()
        {
            IsReviveClicked = true;
            GA_Ctrl.ScreenReviveClick();
            ReviveBTN.interactable = false;
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackRevive());
            GameCanvasGroupCtrl.instance.Show();
        });

        // Same steps as the rectangular revive button, so both buttons share one flag.
        this.ReviveBTN_Circle.onClick.AddListener(delegate()
        {
            IsReviveClicked = true;
            GA_Ctrl.ScreenReviveClick();
            ReviveBTN_Circle.interactable = false;
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackRevive());
            GameCanvasGroupCtrl.instance.Show();
        });

        // IsContinueClicked stops the countdown from switching panels a second time when it runs
        // out; the switch to C2 matches the timeout path.
        this.ClickToContinueBTN.onClick.AddListener(delegate()
        {
            IsContinueClicked = true;
            if (!IsShowInterAd)
            {
                IsShowInterAd = true;
                IAP_Ad.ShowInterAd();
                Debug.Log("show in click btn");

            }
            GA_Ctrl.ScreenContinueclick();
            C1.alpha = 0;
            C1.interactable = false;
            C1.blocksRaycasts = false;

            C2.alpha = 1;
            C2.interactable = true;
            C2.blocksRaycasts = true;
            // Reports whether a video ad was playable at the moment the results panel opened.
            if (IAP_Ad.IsVideoADPlayable.Value)
            {
                GA_Ctrl.SettlementScreeneviveloaded(true);
            }
            else
            {
                GA_Ctrl.SettlementScreeneviveloaded(false);

            }
            MVPInit();
            HeartAnimPlay(false);
            if (AdMgr.Instance != null)
            {
                AdMgr.Instance.ShowNativeAd();
            }
        });

        // The label shows the doubled amount as soon as the ad is requested, so 15 coins reads 30
        // before the callback runs.
        this.WatchVideoBTN.onClick.AddListener(delegate()
        {
            GA_Ctrl.SettlementDoubleCoinClick();
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackDoubleCoin(KillCointCount));
            WatchVideoBTN.interactable = false;
            KillCoinCountText2.text = (KillCointCount * 2).ToString();
        });
        this.gotoMainUIBTN.onClick.AddListener(delegate()
        {
            if (AdMgr.Instance != null)
            {
                AdMgr.Instance.HideNativeAd(true);
            }
            MusicCtrl.PlaylistPlay("mainmenu");

            GameEvent.evtGameOver.Invoke(GameOverOperationType.gotoMainUI);
        });
        // The button is disabled so a second tap cannot fire the restart game-over event twice.
        this.RestartBTN.onClick.AddListener(delegate()
        {
            if (AdMgr.Instance != null)
            {
                AdMgr.Instance.HideNativeAd(true);
                AdMgr.Instance.LoadNativeAd();
            }
            RestartBTN.interactable = false;
            GameEvent.evtGameOver.Invoke(GameOverOperationType.restart);
            GA_Ctrl.SettlementRestartClick();
            GameCanvasGroupCtrl.instance.Show();
        });

        ShareBtn.onClick.AddListener(delegate ()
        {
            GA_Ctrl.ShareCount(true);
            ShareBtnClick();
        });
    }

    /// <summary>
    /// Waits 0.7 s; if the rating prompt is up, it hides both panels and polls every 0.1 s until
    /// the prompt closes, and only then sets up the subscriptions.
    /// </summary>
    IEnumerator waitInit()
    {
        yield return new WaitForSeconds(.7f);
        if (RateGuid.IsRateGuidShow)
        {
            setUIState(3);
        }
        while (RateGuid.IsRateGuidShow)
        {
            yield return new WaitForSeconds(.1f);
        }

        reviveTime = ReviveTime;
        if (IAP_Ad.IsVideoADPlayable.Value)
        {
            GA_Ctrl.ScreenReviveloaded(true);
        }
        else
        {
            GA_Ctrl.ScreenReviveloaded(false);
        }

        // Both subscriptions are released when the screen is destroyed.
        IAP_Ad.IsVideoADPlayable.Subscribe(x =>
        {
            // The check relies on Unity's object truthiness, so a destroyed button is skipped.
            if (WatchVideoBTN)
            {
                WatchVideoBTN.gameObject.SetActive(x);
            }
        }).AddTo(this);

        // Chooses the panel each time a playable value arrives, but does nothing once revive was
        // tapped or an interstitial was requested.
        IAP_Ad.IsVideoADPlayable.Subscribe(x =>
        {
            if (IsReviveClicked)
            {
                return;
            }
            if (IsShowInterAd)
            {
                return;
            }
            if (C1 == null || C2 == null)
            {
                return;
            }
            if (x && GameCtrl.instance.canRevice)
            {
                // Clearing the flag uses up the revive offer, so a later true value sends this
                // screen to the else branch instead of reopening C1.
                GameCtrl.instance.canRevice = false;
                reviveTime = ReviveTime;
                C1.alpha = 1;
                C1.interactable = true;
                C1.blocksRaycasts = true;

                C2.alpha = 0;
                C2.interactable = false;
                C2.blocksRaycasts = false;
                ReviveBTN.interactable = true;
                ReviveBTN_Circle.interactable = true;
                Debug.Log("show in fuhuo ye mian");
                // Starts the countdown, which decides what happens if no button is pressed in
                // time.
                StartCoroutine(updateRevive());
                HeartAnimPlay(true);
                if (AdMgr.Instance != null)
                {
                    AdMgr.Instance.HideNativeAd(false);
                }
            }
            else
            {
                // Reached when no video can play or the revive offer was already used.
                if (!IsShowInterAd)
                {
                    IAP_Ad.ShowInterAd();
                    IsShowInterAd = true;
                    Debug.Log("show in no shipin");

                }

                C1.alpha = 0;
                C1.interactable = false;
                C1.blocksRaycasts = false;

                C2.alpha = 1;
                C2.interactable = true;
                C2.blocksRaycasts = true;
                MVPInit();
                HeartAnimPlay(false);
                if (AdMgr.Instance != null)
                {
                    AdMgr.Instance.ShowNativeAd();
                }
            }
            // Runs in both branches, once the panel choice is made.
            GameCanvasGroupCtrl.instance.Hide();


        }).AddTo(this);
        foreach (var item in this.GetComponentsInChildren<TextView>())
        {
            item.Init();
        }
    }



    /// <summary>
    /// Credits RewardCount at the base rate to the stored coins and the achievement tally at once;
    /// CoinCountX2 shows the doubled reward, so 15 reads "+30".
    /// </summary>
    public static void SetKillCountRewardCount(int killCount, int RewardCount, string PlayerKillMe)
    {
        LastKillCount = killCount;
        GlobalPersistanceData.AddCoin(RewardCount);
        Instance.KillCointCount = RewardCount;
        Instance.KillCountText.text = (killCount).ToString();
        Instance.KillCoinCountText.text = (RewardCount).ToString();
        Instance.KillCoinCountText2.text = (RewardCount).ToString();
        Instance.CoinCountX2.text = "+" + (RewardCount * 2).ToString();

        Instance.KillCoinCountText2.text = (RewardCount).ToString();
        Instance.KillCountText2.text = (killCount).ToString();

        Instance.PlayerWhoKillMe.text = PlayerKillMe;
        MyAchievementData.AddMyReciveCoinCount(Instance.KillCointCount);
        if (AchievementGameCtrl.instance != null)
        {
            AchievementGameCtrl.instance.ShowTip("积累金币");
        }
    }

    private void Update()
    {

    }

    private void OnDestroy()
    {
        Instance = null;
    }

    void HeartAnimPlay(bool isPlay)
    {
        if (isPlay)
        {
            // Scales to 1.4 over 0.7 s and loops back and forth indefinitely until DOKill stops
            // it.
            Heart.rectTransform.DOScale(1.4f, 0.7f).SetLoops(-1, LoopType.Yoyo);

        }
        else
        {
            Heart.rectTransform.DOKill();
        }

    }
    /// <summary>
    /// Waits one frame, then subtracts each frame's deltaTime until the time is used up; the fill
    /// falls from 1 toward 0.
    /// </summary>
    IEnumerator updateRevive()
    {
        yield return null;
        while (true)
        {
            reviveTime -= Time.deltaTime;

            ReviveTimeSprite.fillAmount = reviveTime / ReviveTime;
            if (reviveTime <= 0)
            {
                break;
            }
            yield return null;
        }
        Debug.Log(IsReviveClicked + "IsReviveClicked");
        // The loop runs to the end even after a tap, so this check keeps a tap from being followed
        // by a second panel switch.
        if (IsReviveClicked == false && IsContinueClicked == false)
        {
            GA_Ctrl.Settlementcontinue();
            if (!IsShowInterAd)
            {
                IAP_Ad.ShowInterAd();
                IsShowInterAd = true;
                Debug.Log("show in fuhuo chao shi");

            }

            Debug.Log("show in fuhuo ye mian tiao zhuan");

            C1.alpha = 0;
            C1.interactable = false;
            C1.blocksRaycasts = false;

            C2.alpha = 1;
            C2.interactable = true;
            C2.blocksRaycasts = true;
            MVPInit();
            HeartAnimPlay(false);
            if (AdMgr.Instance != null)
            {
                AdMgr.Instance.ShowNativeAd();
            }
        }
    }

    /// <summary>
    /// 1 shows the revive panel, 2 the results panel, 3 hides both, and any other value does
    /// nothing; the heart animation and countdown are left alone.
    /// </summary>
    public void setUIState(int state)
    {
        switch (state)
        {
            case 1:
                C1.alpha = 1;
                C1.interactable = true;
                C1.blocksRaycasts = true;

                C2.alpha = 0;
                C2.interactable = false;
                C2.blocksRaycasts = false;
                if (AdMgr.Instance != null)
                {
                    AdMgr.Instance.HideNativeAd(false);
                }
                break;
            case 2:

                C1.alpha = 0;
                C1.interactable = false;
                C1.blocksRaycasts = false;

                C2.alpha = 1;
                C2.interactable = true;
                C2.blocksRaycasts = true;
                MVPInit();
                if (AdMgr.Instance != null)
                {
                    AdMgr.Instance.ShowNativeAd();
                }
                break;
            case 3:
                C1.alpha = 0;
                C1.interactable = false;
                C1.blocksRaycasts = false;

                C2.alpha = 0;
                C2.interactable = false;
                C2.blocksRaycasts = false;
                if (AdMgr.Instance != null)
                {
                    AdMgr.Instance.HideNativeAd(false);
                }
                break;
            default:
                break;
        }


    }

    void MVPInit()
    {
        // The MVP badge appears only for ranking 1.
        if (ChartCtrl.MyRanking == 1)
        {
            MVP.enabled = true;
        }
        else
        {
            MVP.enabled = false;
        }
    }

    void ShareBtnClick()
    {
        // Both URIs passed are the base URL plus the current ranking, and ShareRes receives the
        // outcome.
        FB.ShareLink(new System.Uri(url + ChartCtrl.MyRanking.ToString()), "Tankr.io", string.Empty, new System.Uri(url + ChartCtrl.MyRanking.ToString()), ShareRes);
    }
    private void ShareRes(IShareResult result)
    {
        // Gems are given only when the share was neither cancelled nor failed and the award flag
        // is still set. Clearing the flag limits the 20 gems to one grant.
        if (result.Cancelled == false && string.IsNullOrEmpty(result.Error))
        {
            if (MyAchievementData.Instance.ShareAward.Value)
            {
                GlobalPersistanceData.AddGem(20);
                MyAchievementData.SetShareAward(false);

            }
        }
    }

    #region 获得奖励动画


    public RectTransform rect;
    public RectTransform CoinStartPos;
    public RectTransform CoinEndPos;

    /// <summary>
    /// Spawns Prefab under parentRect, gives it the coin or diamond sprite at native size (other
    /// types keep the prefab's sprite), places it at startPos and moves it to targetPos over 1.5 s.
    /// </summary>
    public void RecieveAwardAnim(AwardTypeEnum type, RectTransform startPos, RectTransform targetPos, RectTransform parentRect, float scale)
    {
        var t = Instantiate(Prefab);
        t.SetParent(parentRect);
        switch (type)
        {
            case AwardTypeEnum.none:
                break;
            case AwardTypeEnum.Coin:
                t.GetComponent<Image>().sprite = CoinSprit;
                t.GetComponent<Image>().SetNativeSize();
                break;
            case AwardTypeEnum.Diamond:
                t.GetComponent<Image>().sprite = DiamondSprit;
                t.GetComponent<Image>().SetNativeSize();
                break;
            case AwardTypeEnum.TankSkin:
                break;
            default:
                break;
        }
        t.position = startPos.position;
        // A uniform multiplier, so 0.5 gives half size.
        t.localScale = Vector3.one * scale;
        t.DOMove(targetPos.position, 1.5f);
        StartCoroutine(AwardDestroy(t));
    }
    public Sprite DiamondSprit, CoinSprit;
    public RectTransform Prefab;
    /// <summary>
    /// After 1.2 s it starts a fade to 0 and checks each frame until alpha is 0.1 or below, then
    /// destroys the object; the prefab needs a CanvasGroup.
    /// </summary>
    IEnumerator AwardDestroy(RectTransform go)
    {
        yield return new WaitForSeconds(1.2f);
        while (go.GetComponent<CanvasGroup>().alpha > .1f)
        {
            go.GetComponent<CanvasGroup>().DOFade(0, .5f);
            yield return null;
        }
        Destroy(go.gameObject);
    }
    #endregion
}
