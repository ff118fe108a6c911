/*
 * Drives the main menu: it shows coin and gem totals and the player name, pages through four tank
 * canvases, shows the selected tank with its unlock price, and starts one of three game modes by
 * loading scene 1, 2 or 3. Tank buttons elsewhere call the static SelectTankIDView and
 * UnlockTankIDView, which reach the scene copy through Instance, so Awake must have run first. The
 * mid and high mode buttons are gated by kill count: updateBtnState sets their look, and a click
 * after the threshold marks the mode unlocked instead of starting a game. costType and costValue,
 * written by SelectTankIDView, are read each frame by Update and on purchase by BuyThisTank.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;
using UniRx;

public class MainMenuUICtrl : MonoBehaviour
{
    public static MainMenuUICtrl Instance;
    public Text GemCountText;
    public Text CoinCountText;

    public Button LeftTankBTN;
    public Button RightTankBTN;
    /// <summary>
    /// Index into TankCanvases of the visible page; kept in 0–3 by Mathf.Repeat wherever it
    /// changes.
    /// </summary>
    public int CurrentShowTankCanvasIndex = 0;
    public CanvasGroup[] TankCanvases;
    public Button LimitModeBTN;

    public Button midModleBTN;
    public Button hightModleBTN;

    public Color unLock;
    public Color Lock;

    public Text midModleBtnText;
    public Text hightModldBtnText;
    public Text limitMedleBtnText;
    public Text midKillNumText;
    public Text hightKillNumText;

    public Image midLockIconImg;
    public Image hightLockIconImg;


    public Sprite LockBackGroundImg;
    public Sprite UnLockBackGroundImg;
    public Sprite LimitLockBtnBackGroundImg;
    public Sprite LimitUnLockBtnBackGroundImg;

    public Sprite midLockBtnBackGroundImg;
    public Sprite midUnLockBtnBackGroundImg;

    public Sprite hightLockBtnBackGroundImg;
    public Sprite hightUnLockBtnBackGroundImg;

    public Transform midLockTrans;
    public Transform hightLockTrans;

    public Text TankID;
    public Image TankImage;
    public Button UnlockThisTankBTN;
    public Image UnlockThisTankCostTypeImage;
    public Text UnlockThisTankeCostValueText;
    public int SelectedTankIDView;
    /// <summary>
    /// Price of the tank in view, stored by SelectTankIDView; Update uses costType to gate the buy
    /// button on video availability.
    /// </summary>
    public CostType costType = CostType.none;
    public int costValue = 0;

    public InputField InputFieldUI;


    /// <summary>
    /// Refreshes the tank panel for a tank picked elsewhere; unlocked says whether the player owns
    /// it, and decides both the mode buttons' state and whether the purchase widgets show.
    /// </summary>
    public static void SelectTankIDView(int id, bool unlocked, CostType _costType, int _costValue)
    {
        // A locked tank cannot start any mode, so all three mode buttons get their locked sprites
        // and colour; setUnLock then stops the shake animations.
        if (!unlocked)
        {
            Instance.LimitModeBTN.interactable = false;
            Instance.LimitModeBTN.gameObject.GetComponent<Image>().sprite = Instance.LimitLockBtnBackGroundImg;
            Instance.limitMedleBtnText.color = Instance.Lock;

            Instance.hightModleBTN.interactable = false;
            Instance.hightModleBTN.gameObject.GetComponent<Image>().sprite = Instance.hightLockBtnBackGroundImg;
            Instance.hightModldBtnText.color = Instance.Lock;

            Instance.midModleBTN.interactable = false;
            Instance.midModleBTN.gameObject.GetComponent<Image>().sprite = Instance.midLockBtnBackGroundImg;
            Instance.midModleBtnText.color = Instance.Lock;

            Instance.setUnLock();
        }
        else
        {
            Instance.LimitModeBTN.interactable = true;
            Instance.LimitModeBTN.gameObject.GetComponent<Image>().sprite = Instance.LimitUnLockBtnBackGroundImg;
            Instance.limitMedleBtnText.color = Instance.unLock;
            // With an owned tank, endless mode is always open, and the mid and high buttons are
            // re-derived from the kill count.
            Instance.updateBtnState();
        }
        Instance.costType = _costType;
        Instance.costValue = _costValue;

        Instance.SelectedTankIDView = id;
        Instance.TankImage.sprite = Resources.Load<Sprite>("TankICON/" + Instance.SelectedTankIDView);
        Instance.TankImage.SetNativeSize();
        Instance.TankID.text = id.ToString();
        // Purchase widgets only show for tanks not yet owned; the button component and its Image
        // are both turned off so it neither reacts nor draws.
        Instance.UnlockThisTankBTN.enabled = !unlocked;
        Instance.UnlockThisTankBTN.GetComponent<Image>().enabled = !unlocked;
        Instance.UnlockThisTankCostTypeImage.enabled = !unlocked;
        Instance.UnlockThisTankeCostValueText.enabled = !unlocked;
        // The icon for the currency; any other cost type keeps the previous sprite.
        switch (_costType)
        {
            case CostType.Coin:
                Instance.UnlockThisTankCostTypeImage.sprite = Resources.Load<Sprite>("UI/金币");
                break;
            case CostType.WatchVideo:
                Instance.UnlockThisTankCostTypeImage.sprite = Resources.Load<Sprite>("UI/视频");
                break;
            case CostType.Gem:
                Instance.UnlockThisTankCostTypeImage.sprite = Resources.Load<Sprite>("UI/钻石");
                break;
            default:
                break;
        }
        // Zero takes priority, so a WatchVideo tank with value 0 shows blank text rather than
        // "Free".
        if (_costValue == 0)
        {
            Instance.UnlockThisTankeCostValueText.text = string.Empty;
        }
        else if (Instance.costType == CostType.WatchVideo)
        {
            Instance.UnlockThisTankeCostValueText.text = "Free";
        }
        else
        {
            Instance.UnlockThisTankeCostValueText.text = _costValue.ToString();
        }
    }

    /// <summary>
    /// Hides the purchase widgets only if the tank in view is the one just unlocked; for any other
    /// id nothing changes.
    /// </summary>
    public static void UnlockTankIDView(int id)
    {
        if (Instance.SelectedTankIDView == id)
        {
            Instance.UnlockThisTankBTN.enabled = false;
            Instance.UnlockThisTankBTN.GetComponent<Image>().enabled = false;
            Instance.UnlockThisTankCostTypeImage.enabled = false;
            Instance.UnlockThisTankeCostValueText.enabled = false;
        }
    }
    /// <summary>
    /// Set true by each shake coroutine when it starts and reset where it is stopped, so repeated
    /// updateBtnState calls don't start a second shake loop.
    /// </summary>
    private bool midShakeRotine = false;
    private bool hightShakeRotine = false;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Keeps the coin and gem labels bound to the stored values; AddTo ties the subscriptions
        // to this component's lifetime.
        CoinCountText.SubscribeToText(GlobalPersistanceData.Instance.MyCoin).AddTo(this);
        GemCountText.SubscribeToText(GlobalPersistanceData.Instance.MyGem).AddTo(this);
        updateBtnState();
        LeftTankBTN.onClick.AddListener(ShowLeftTank);
        RightTankBTN.onClick.AddListener(ShowRightTank);
        UnlockThisTankBTN.onClick.AddListener(BuyThisTank);
        // Endless mode: requests a native ad when an AdMgr exists, records the mode in
        // GlobalPersistanceData, switches music, sends analytics and loads scene 1.
        LimitModeBTN.onClick.AddListener(() =>
        {

            if (AdMgr.Instance != null)
            {
                Debug.Log("NativeAd game begin");
                AdMgr.Instance.LoadNativeAd();
            }

            GlobalPersistanceData.CurrentGameMode = GlobalPersistanceData.GameMode.Endless;
            MusicCtrl.PlaylistPlay("game");
            GA_Ctrl.clickendless();
            GA_Ctrl.usetankstartgame(GlobalPersistanceData.MyCurrentTankID.Value);
            // The ES2 key records that the first-join event was sent, so it fires once per saved
            // data; all three mode handlers share the key, so whichever mode is played first sends
            // it.
            if (!ES2.Exists("Joinendlesstime"))
            {
                GA_Ctrl.Joinendlesstime();
                ES2.Save(1, "Joinendlesstime");
            }
            SceneManager.LoadScene(1);
        });
        // Once mid mode is unlocked a click starts it in scene 2; before that the button is only
        // interactable at 50 kills or more, and the click unlocks it: the shake stops and the
        // button takes its unlocked look without loading a scene.
        midModleBTN.onClick.AddListener(() =>
        {
            if (GlobalPersistanceData.Instance.MidModleUnLock)
            {

                GlobalPersistanceData.CurrentGameMode = GlobalPersistanceData.GameMode.MidLevel;
                MusicCtrl.PlaylistPlay("game");
                GA_Ctrl.clickmidlevel();
                GA_Ctrl.usetankstartgame(GlobalPersistanceData.MyCurrentTankID.Value);
                if (!ES2.Exists("Joinendlesstime"))
                {
                    GA_Ctrl.Joinendlesstime();
                    ES2.Save(1, "Joinendlesstime");
                }
                SceneManager.LoadScene(2);
            }
            else
            {
                StopCoroutine("shakeMidIconRotine");
                midShakeRotine = false;
                midModleBtnText.color = unLock;
                GlobalPersistanceData.Instance.MidModleUnLock = true;
                midModleBTN.gameObject.GetComponent<Image>().sprite = midUnLockBtnBackGroundImg;
                midLockTrans.gameObject.SetActive(false);
            }
        });
        // Same pattern as mid mode, with the 150-kill gate and scene 3.
        hightModleBTN.onClick.AddListener(() =>
        {
            if (GlobalPersistanceData.Instance.HightModleUnLock)
            {
                GlobalPersistanceData.CurrentGameMode = GlobalPersistanceData.GameMode.HighLevel;
                MusicCtrl.PlaylistPlay("game");
                GA_Ctrl.clickhighlevel();
                GA_Ctrl.usetankstartgame(GlobalPersistanceData.MyCurrentTankID.Value);
                if (!ES2.Exists("Joinendlesstime"))
                {
                    GA_Ctrl.Joinendlesstime();
                    ES2.Save(1, "Joinendlesstime");
                }
                SceneManager.LoadScene(3);
            }
            else
            {
                StopCoroutine("shakeHightIconRotine");
                hightShakeRotine = false;
                hightModldBtnText.color = unLock;
                GlobalPersistanceData.Instance.HightModleUnLock = true;
                hightModleBTN.gameObject.GetComponent<Image>().sprite = hightUnLockBtnBackGroundImg;
                hightLockTrans.gameObject.SetActive(false);
            }
        });


        // The first digit of the current tank ID picks the starting page, e.g. ID 23 gives '2',
        // index 1; a leading '0' gives -1, which Mathf.Repeat wraps to 3.
        string tankIdText = GlobalPersistanceData.MyCurrentTankID.Value.ToString();
        Debug.Log(tankIdText);
        CurrentShowTankCanvasIndex = int.Parse(tankIdText[0].ToString()) - 1;
        CurrentShowTankCanvasIndex = (int)Mathf.Repeat(CurrentShowTankCanvasIndex, 4);
        // Only the chosen page is visible and takes input; the rest are hidden and inert.
        for (int i = 0; i < TankCanvases.Length; i++)
        {
            if (i == CurrentShowTankCanvasIndex)
            {
                TankCanvases[i].alpha = 1;
                TankCanvases[i].blocksRaycasts = true;
                TankCanvases[i].interactable = true;
            }
            else
            {
                TankCanvases[i].alpha = 0;
                TankCanvases[i].blocksRaycasts = false;
                TankCanvases[i].interactable = false;
            }
        }

        // Mirrors the stored name into the input field; typing in the field writes the name back
        // and logs an analytics event on every change.
        GlobalPersistanceData.MyName.Subscribe(x =>
        {
            if (InputFieldUI)
                InputFieldUI.text = x;
        }).AddTo(this);

        InputFieldUI.onValueChanged.AddListener(delegate (string value)
        {
            GlobalPersistanceData.SetMyName(value);
            GA_Ctrl.EditName();
        });

        // GetComponentsInChildren skips inactive objects by default, so only active TextViews are
        // initialised here.
        foreach (var item in this.GetComponentsInChildren<TextView>())
        {
            item.Init();
        }

    }
    /// <summary>
    /// Stops both lock-icon shakes and resets their flags, then shows the locked sprite on any mode
    /// not yet unlocked.
    /// </summary>
    private void setUnLock()
    {
        StopCoroutine("shakeMidIconRotine");
        midShakeRotine = false;

        StopCoroutine("shakeHightIconRotine");
        hightShakeRotine = false;

        if (!GlobalPersistanceData.Instance.MidModleUnLock)
        {
            midLockIconImg.sprite = LockBackGroundImg;
        }
        if (!GlobalPersistanceData.Instance.HightModleUnLock)
        {
            hightLockIconImg.sprite = LockBackGroundImg;
        }
    }

    /// <summary>
    /// Sets the mid and high buttons from the unlock flags and kill count. A mode already unlocked
    /// gets its normal look. Otherwise the lock overlay shows progress such as "37/50"; at the
    /// threshold the icon swaps to the unlocked sprite, the button becomes clickable and the icon
    /// starts shaking.
    /// </summary>
    private void updateBtnState()
    {
        if (GlobalPersistanceData.Instance.MidModleUnLock)
        {
            midModleBTN.interactable = true;
            midModleBtnText.color = unLock;
            midLockTrans.gameObject.SetActive(false);
            midModleBTN.gameObject.GetComponent<Image>().sprite = midUnLockBtnBackGroundImg;

        }
        else
        {
            midLockTrans.gameObject.SetActive(true);
            midModleBtnText.color = Lock;
            midKillNumText.text = MyAchievementData.Instance.MyKillCount.Value + "/" + "50";
            if (MyAchievementData.Instance.MyKillCount.Value >= 50)
            {
                midLockIconImg.sprite = UnLockBackGroundImg;
                midModleBTN.interactable = true;
                if (!midShakeRotine)
                {
                    StartCoroutine("shakeMidIconRotine");
                }
            }
            else
            {
                midLockIconImg.sprite = LockBackGroundImg;
                midModleBTN.interactable = false;
            }
        }
        if (GlobalPersistanceData.Instance.HightModleUnLock)
        {
            hightModleBTN.interactable = true;
            hightModldBtnText.color = unLock;
            hightLockTrans.gameObject.SetActive(false);
            hightModleBTN.gameObject.GetComponent<Image>().sprite = hightUnLockBtnBackGroundImg;
        }
        else
        {
            hightLockTrans.gameObject.SetActive(true);
            hightModldBtnText.color = Lock;
            hightKillNumText.text = MyAchievementData.Instance.MyKillCount.Value + "/" + "150";
            if (MyAchievementData.Instance.MyKillCount.Value >= 150)
            {
                hightLockIconImg.sprite = UnLockBackGroundImg;
                hightModleBTN.interactable = true;
                if (!hightShakeRotine)
                {
                    StartCoroutine("shakeHightIconRotine");
                }
            }
            else
            {
                hightLockIconImg.sprite = LockBackGroundImg;
                hightModleBTN.interactable = false;
            }
        }


    }

    /// <summary>
    /// Fades the current page out over 0.2 s, steps left with wrap (0 becomes 3), fades the new
    /// page in and turns on the Toggle at its first child's first child.
    /// </summary>
    private void ShowLeftTank()
    {
        TankCanvases[CurrentShowTankCanvasIndex].DOFade(0, 0.2f);
        TankCanvases[CurrentShowTankCanvasIndex].blocksRaycasts = false;
        TankCanvases[CurrentShowTankCanvasIndex].interactable = false;
        CurrentShowTankCanvasIndex -= 1;
        CurrentShowTankCanvasIndex = (int)Mathf.Repeat(CurrentShowTankCanvasIndex, 4);
        TankCanvases[CurrentShowTankCanvasIndex].DOFade(1, 0.2f);
        TankCanvases[CurrentShowTankCanvasIndex].blocksRaycasts = true;
        TankCanvases[CurrentShowTankCanvasIndex].interactable = true;

        TankCanvases[CurrentShowTankCanvasIndex].transform.GetChild(0).GetChild(0).GetComponent<Toggle>().isOn = true;
    }
    /// <summary>
    /// Mirror of ShowLeftTank stepping right; index 3 wraps to 0.
    /// </summary>
    private void ShowRightTank()
    {
        TankCanvases[CurrentShowTankCanvasIndex].DOFade(0, 0.2f);
        TankCanvases[CurrentShowTankCanvasIndex].blocksRaycasts = false;
        TankCanvases[CurrentShowTankCanvasIndex].interactable = false;
        CurrentShowTankCanvasIndex += 1;
        CurrentShowTankCanvasIndex = (int)Mathf.Repeat(CurrentShowTankCanvasIndex, 4);
        TankCanvases[CurrentShowTankCanvasIndex].DOFade(1, 0.2f);
        TankCanvases[CurrentShowTankCanvasIndex].blocksRaycasts = true;
        TankCanvases[CurrentShowTankCanvasIndex].interactable = true;

        TankCanvases[CurrentShowTankCanvasIndex].transform.GetChild(0).GetChild(0).GetComponent<Toggle>().isOn = true;
    }

    /// <summary>
    /// Each frame the buy button is disabled only when the tank costs a video and no video ad is
    /// playable; every other case leaves it clickable.
    /// </summary>
    void Update()
    {
        if (!IAP_Ad.IsVideoADPlayable.Value)
        {
            if (costType == CostType.WatchVideo)
            {
                UnlockThisTankBTN.interactable = false;
            }
            else
            {
                UnlockThisTankBTN.interactable = true;
            }
        }
        else
        {
            UnlockThisTankBTN.interactable = true;
        }

    }
    /// <summary>
    /// Inspector context-menu hooks that start and stop the high-mode icon shake.
    /// </summary>
    [ContextMenu("111")]
    public void shakeTest()
    {
        StartCoroutine("shakeHightIconRotine");
    }

    [ContextMenu("22")]
    public void shakestopTest()
    {
        StopCoroutine("shakeHightIconRotine");
    }

    /// <summary>
    /// Loops until stopped: every 1.5 s starts a 1 s shake of up to 5 units on x and y with vibrato
    /// 25 and randomness 90, fading out, so shakes don't overlap.
    /// </summary>
    IEnumerator shakeMidIconRotine()
    {
        midShakeRotine = true;
        while (true)
        {
            midLockIconImg.gameObject.GetComponent<RectTransform>().DOShakeAnchorPos(1f, new Vector3(5, 5, 0), 25, 90, false, true).OnComplete(ShakeMidShadeComplete);
            yield return new WaitForSeconds(1.5f);
        }
    }

    /// <summary>
    /// Puts the icon back at its origin after each shake.
    /// </summary>
    private void ShakeMidShadeComplete()
    {
        midLockIconImg.gameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    IEnumerator shakeHightIconRotine()
    {
        hightShakeRotine = true;
        while (true)
        {
            hightLockIconImg.gameObject.GetComponent<RectTransform>().DOShakeAnchorPos(1f, new Vector3(5, 5, 0), 25, 90, false, true).OnComplete(ShakeHightShadeComplete);
            yield return new WaitForSeconds(1.5f);
        }
    }

    private void ShakeHightShadeComplete()
    {
        hightLockIconImg.gameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
    }

    /// <summary>
    /// Pays for the tank in view. On a successful coin or gem charge it unlocks the tank, makes it
    /// current, shows the new-tank popup and reruns SelectTankIDView as unlocked, which hides the
    /// price and opens the modes. A failed charge opens the not-enough window and logs a failed
    /// unlock. For video cost the id goes to IAP_Ad.ShowAD inside an AdCallbackTank and nothing
    /// unlocks here.
    /// </summary>
    private void BuyThisTank()
    {
        switch (costType)
        {
            case CostType.Coin:
                if (GlobalPersistanceData.CostCoin(costValue))
                {

                    GlobalPersistanceData.UnlockTank(SelectedTankIDView);
                    GlobalPersistanceData.SetMyCurrentTankID(SelectedTankIDView);
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + SelectedTankIDView));
                    SelectTankIDView(SelectedTankIDView, true, CostType.Coin, costValue);
                }
                else
                {
                    TokenNotEnoghUICtrl.TokenNotEnighShowWindow(CostType.Coin);
                    GA_Ctrl.unlocktank(SelectedTankIDView,false);
                }
                break;
            case CostType.WatchVideo:
                IAP_Ad.ShowAD(new IAP_Ad.AdCallbackTank(SelectedTankIDView));
                break;
            case CostType.Gem:
                if (GlobalPersistanceData.CostGem(costValue))
                {
                    GlobalPersistanceData.UnlockTank(SelectedTankIDView);
                    GlobalPersistanceData.SetMyCurrentTankID(SelectedTankIDView);
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + SelectedTankIDView));
                    SelectTankIDView(SelectedTankIDView, true, CostType.Gem, costValue);
                }
                else
                {
                    TokenNotEnoghUICtrl.TokenNotEnighShowWindow(CostType.Gem);
                    GA_Ctrl.unlocktank(SelectedTankIDView,false);
                }
                break;
            default:
                break;
        }
    }
}
