/*
 * Routes the game's ad and in-app purchase events to rewards. Interstitials are shown only once
 * enough time has passed since install. A rewarded video request queues an AdCallback, mutes music
 * and asks AdMgr to play; the later ADPlaySuccess or ADPlayFailed unmutes and resolves the oldest
 * queued callback, so results must arrive in the same order as requests. Purchases go out through
 * Purchaser, and BuySuccess maps each product id to a gem, coin, gift or NoAds grant and reports
 * it to analytics and Tenjin.
 */
using UnityEngine;
using UniRx;
using System.Collections.Generic;
using QUARONEX;

public class IAP_Ad {

    /// <summary>
    /// Observable ad-readiness flag that starts false; as a UniRx ReactiveProperty, subscribers are
    /// notified only when the assigned value differs from the current one.
    /// </summary>
    public static ReactiveProperty<bool> IsVideoADPlayable = new ReactiveProperty<bool>(false);

    public static void SetIsVideoADPlayable(bool Playable)
    {
        IsVideoADPlayable.Value = Playable;
    }

    #region interup Ad

    public static void ShowInterAd()
    {
        // Strict comparison on elapsed time since install. For example, current 1000, install 400
        // and threshold 300 give 600 > 300, so the ad shows; an elapsed time exactly equal to the
        // threshold shows nothing. A missing AdMgr also skips silently.
        if (RemoteConfig.GetSecondsByCurrentTime() - RemoteConfig.GetInstallTime() > RemoteConfig.NewUserNoAdTime && AdMgr.Instance != null)
        {
            Debug.Log("Time" + RemoteConfig.GetSecondsByCurrentTime() + RemoteConfig.GetInstallTime() + "Time2" + RemoteConfig.NewUserNoAdTime);
            AdMgr.Instance.ShowInterAd();
        }
    }

    #endregion

    #region  video ad
    /// <summary>
    /// FIFO queue of pending rewarded-video outcomes; the head entry belongs to the oldest
    /// unanswered ShowAD request.
    /// </summary>
    private static List<AdCallback> callbackList = new List<AdCallback>();

    /// <summary>
    /// Base outcome handler whose virtual methods do nothing, so a plain AdCallback instance
    /// consumes a result without any effect.
    /// </summary>
    public class AdCallback
    {
        public virtual void Done()
        {
        }
        public virtual void Failed()
        {
        }
    }

    /// <summary>
    /// Enqueues before showing, so the callback is already in place even if the result is reported
    /// back synchronously.
    /// </summary>
    public static void ShowAD(AdCallback callback)
    {
        callbackList.Add(callback);
        ShowAD();
    }

    /// <summary>
    /// Queues nothing; if a callback is waiting from an earlier request, the result of this ad
    /// resolves that one instead.
    /// </summary>
    public static void ShowAD()
    {
        Debug.LogError("显示视频广告");
        // Muted here and unmuted in both ADPlaySuccess and ADPlayFailed, so every shown ad must
        // report one of the two.
        MusicCtrl.Mute();
        AdMgr.Instance.ShowRewardAd();
    }


    public class AdCallbackTank : AdCallback
    {

        int tankID;

        public AdCallbackTank(int id)
        {
            tankID = id;
        }

        /// <summary>
        /// Unlocks the tank, makes it the current tank, refreshes the menu selection marked as paid
        /// by video at cost 0, then shows the unlock popup.
        /// </summary>
        public override void Done()
        {
            GlobalPersistanceData.UnlockTank(tankID);
            GlobalPersistanceData.SetMyCurrentTankID(tankID);
            MainMenuUICtrl.SelectTankIDView(tankID, true, CostType.WatchVideo, 0);
            // The icon is loaded from the Resources path "TankICON/" plus the id, e.g.
            // "TankICON/3" for id 3.
            GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + tankID));
        }

        public override void Failed()
        {
            // Only the failure is reported to analytics; Done sends no matching success event.
            GA_Ctrl.unlocktank(tankID, false);
        }

    }

    public class AdCallbackGem : AdCallback
    {

        int Count;
        public string GoodName;

        public AdCallbackGem(int count, string goodName)
        {
            Count = count;
            GoodName = goodName;
        }

        /// <summary>
        /// Adds exactly Count gems and reports the named good as obtained.
        /// </summary>
        public override void Done()
        {
            GlobalPersistanceData.AddGem(Count);
            Debug.LogError("看完广告了增加宝石" + Count);
            GA_Ctrl.GoodsClick(GoodName, true);
        }

        public override void Failed()
        {
            Debug.LogError("看广告失败了，没有宝石");
            GA_Ctrl.GoodsClick(GoodName, false);
        }

    }
    /// <summary>
    /// Like AdCallbackGem but for coins, and it also counts the coins toward achievements.
    /// </summary>
    public class AdCallbackCoin : AdCallback
    {

        int Count;
        public string GoodName;

        public AdCallbackCoin(int count, string goodName)
        {
            Count = count;
            GoodName = goodName;
        }

        public override void Done()
        {
            GlobalPersistanceData.AddCoin(Count);
            Debug.LogError("看完广告了增加金币" + Count);
            GA_Ctrl.GoodsClick(GoodName, true);
            MyAchievementData.AddMyReciveCoinCount(Count);
            // The tip is shown only when an achievement controller exists; the achievement count
            // above is updated either way.
            if (AchievementGameCtrl.instance != null)
            {
                AchievementGameCtrl.instance.ShowTip("积累金币");
            }
        }

        public override void Failed()
        {
            Debug.LogError("看广告失败了，没有金币");
            GA_Ctrl.GoodsClick(GoodName, false);
        }

    }
    /// <summary>
    /// Adds Count as given with no multiplication, so the caller must pass the amount already
    /// doubled or the extra share.
    /// </summary>
    public class AdCallbackDoubleCoin : AdCallback
    {

        int Count;

        public AdCallbackDoubleCoin(int count)
        {
            Count = count;
        }

        public override void Done()
        {
            GlobalPersistanceData.AddCoin(Count);
            Debug.LogError("看完广告了增加双倍金币" + Count);
        }

        public override void Failed()
        {
            Debug.LogError("广告呢？？");
        }

    }

    public class AdCallbackRevive : AdCallback
    {

        public AdCallbackRevive()
        {

        }

        /// <summary>
        /// Closes the death screen if it is open, then raises the game-over event with the revive
        /// operation so listeners resume play.
        /// </summary>
        public override void Done()
        {
            
            if (PlayerDiedUICtrl.Instance)
            {
                PlayerDiedUICtrl.Instance.DestoryUI();
            }
            GameEvent.evtGameOver.Invoke(GameOverOperationType.revive);
            Debug.Log("play success get reward");
            Debug.LogError("IAP_Ad show revive ok");
        }

        public override void Failed()
        {
            Debug.LogError("IAP_Ad show revive false");
           
            // On failure the death screen stays open and is moved to its AddShow state.
            if (PlayerDiedUICtrl.Instance)
            {
                PlayerDiedUICtrl.Instance.setUIState(PlayerDiedUIState.AddShow);
            }
            Debug.LogError("IAP_Ad show revive false");
        }

    }

    /// <summary>
    /// Holds the reward type and the UI anchors so the award animation can run on the death screen
    /// once the ad finishes.
    /// </summary>
    public class AdCallbackDoubleCoinAnim : AdCallback
    {
        AwardTypeEnum type;
        RectTransform startPos;
        RectTransform targetPos;
        RectTransform parentRect;
        float scale;

        public AdCallbackDoubleCoinAnim(AwardTypeEnum type, RectTransform startPos, RectTransform targetPos, RectTransform parentRect, float scale)
        {
            this.type = type;
            this.startPos = startPos;
            this.targetPos = targetPos;
            this.scale = scale;
            this.parentRect = parentRect;
        }

        /// <summary>
        /// Grants nothing itself; it only forwards the stored values to RecieveAwardAnim, and it
        /// does nothing if the death screen is gone.
        /// </summary>
        public override void Done()
        {
            if (PlayerDiedUICtrl.Instance != null)
            {
                PlayerDiedUICtrl.Instance.RecieveAwardAnim(type, startPos, targetPos, parentRect, scale);
            }
        }

        public override void Failed()
        {
            Debug.LogError("广告呢？？");
        }

    }

    #endregion

    /// <summary>
    /// Unmutes first, then resolves the head callback; an empty queue is ignored.
    /// </summary>
    public static void ADPlaySuccess()
    {
        Debug.Log("play success enter reward");
        MusicCtrl.UnMute();
        if (callbackList.Count > 0)
        {
            Debug.Log("play success enter reward2");
            // Done runs before removal, so a new callback queued from inside Done is appended
            // behind the current one and is not the entry removed.
            callbackList[0].Done();
            callbackList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Mirrors ADPlaySuccess but calls Failed on the head callback.
    /// </summary>
    public static void ADPlayFailed()
    {
        MusicCtrl.UnMute();
        if (callbackList.Count > 0)
        {
            callbackList[0].Failed();
            callbackList.RemoveAt(0);
        }
    }

    #region inapp

    /// <summary>
    /// Without a Purchaser instance the request is dropped and neither BuySuccess nor BuyFailed is
    /// called.
    /// </summary>
    public static void RequestBuy(string id)
    {
        Debug.LogError("请求购买" + id + "号商品");
        if (Purchaser.Instance != null)
        {
            Purchaser.Instance.BuyProductID(id);
        }
    }

    /// <summary>
    /// Reports the purchase to analytics before granting anything, so an id that matches no case is
    /// still reported but grants nothing.
    /// </summary>
    public static void BuySuccess(string id)
    {
        GA_Ctrl.GoodsClick(id, true);
        switch (id)
        {
            // The gem packs grant 100, 350, 800, 1450 and 3000 gems and report prices from 0.99 to
            // 19.99 USD, quantity 1.
            case "commodity2":
                GlobalPersistanceData.AddGem(100);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 0.99);
                break;
            case "commodity3":
                GlobalPersistanceData.AddGem(350);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 2.99);
                break;
            case "commodity4":
                GlobalPersistanceData.AddGem(800);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 5.99);
                break;
            case "commodity5":
                GlobalPersistanceData.AddGem(1450);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 9.99);
                break;
            case "commodity6":
                GlobalPersistanceData.AddGem(3000);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 19.99);
                break;

            // The coin packs grant 2000, 7000, 15500 (15000 + 500), 29500 (29000 + 500) and 60000
            // coins.
            case "commodity17":
                GlobalPersistanceData.AddCoin(2000);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 0.99);
                break;
            case "commodity16":
                GlobalPersistanceData.AddCoin(7000);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 2.99);
                break;
            case "commodity15":
                GlobalPersistanceData.AddCoin(15000 + 500);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 5.99);
                break;
            case "commodity14":
                GlobalPersistanceData.AddCoin(29000 + 500);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 9.99);
                break;
            case "commodity12":
                GlobalPersistanceData.AddCoin(60000);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 19.99);
                break;
            // Each gift-pack case looks up the pack configuration twice: once for the award and
            // once for the reported price, which is parsed from its Value string.
            case "commodity19":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                // The award has already been granted here; a Value that double.Parse cannot read
                // throws and skips only this report.
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity20":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity21":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity22":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity23":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity24":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity25":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity26":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity27":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity28":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity29":
                GA_Ctrl.BuyGift(true);
                GiftPackageCtrl.instance.BuySucceAward(MyInfoData.getGiftPackageConfigure(id));
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, double.Parse(MyInfoData.getGiftPackageConfigure(id).Value));
                break;
            case "commodity18":
                // Stores 5 under the NoAds preference key; this case grants no gems or coins.
                PlayerPrefs.SetInt("NoAds", 5);
                Tenjin.getInstance("YOUR_TENJIN_API_KEY").Transaction(id, "USD", 1, 19.99);
                break;

        }
    }


    /// <summary>
    /// Reports the failure to analytics only; no inventory changes.
    /// </summary>
    public static void BuyFailed(string id)
    {
        GA_Ctrl.GoodsClick(id, false);
    }


    #endregion
}
