/*
 * Drives a popup that shows a newly obtained tank and lets the player share it for a gem reward
 * that can be claimed once. Awake registers the component as the static instance and hides the
 * popup, so ShowGetNewTankUI can be called from anywhere with a sprite; it does nothing while no
 * instance exists. Showing and hiding only change the CanvasGroup, so the GameObject stays active
 * either way. The background and return buttons hide the popup. The share button reports the press
 * through GA_Ctrl and hands ShareRes to FB.ShareLink, and ShareRes adds 20 gems through
 * GlobalPersistanceData and clears MyAchievementData's ShareAward flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using DG.Tweening;
using System;

public class GetNewTankUICtrl : MonoBehaviour
{
    public static GetNewTankUICtrl instance;
    public CanvasGroup canvasGroup;

    public Image tankImg;
    public Button BGBtn;
    public Button returnBtn;
    public Button ShareBtn;
    public Image EffectImg;
    string share_url = "http://links.arena.example/";
    private Coroutine effectCoroutine;

    void Awake()
    {
        instance = this;
        Hide();
        BGBtn.onClick.AddListener(() =>
        {

            Hide();
        });
        returnBtn.onClick.AddListener(() =>
        {
            Hide();
        });
        ShareBtn.onClick.AddListener(() =>
        {
            GA_Ctrl.ShareCountGetTank(true);
            ShareNewSkin();
        });
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnDestroy()
    {
        // Clearing the static reference makes ShowGetNewTankUI do nothing once this popup is
        // destroyed, for example after a scene change.
        instance = null;
    }


    private void Hide()
    {
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.interactable = false;
    }
    private void ShareNewSkin()
    {
        FB.ShareLink(new Uri(share_url), "Tankr.io", string.Empty, new Uri(share_url), ShareRes);
    }

    void ShareRes(IShareResult result)
    {
        // Only a share that was neither cancelled nor failed can pay. ShareAward true means the
        // reward is still unclaimed.
        if (!result.Cancelled && string.IsNullOrEmpty(result.Error))
        {
            if (true != MyAchievementData.Instance.ShareAward.Value)
                return;

            GlobalPersistanceData.AddGem(20);
            MyAchievementData.SetShareAward(false);
        }
    }

    private void Show()
    {
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;
    }


    public static void ShowGetNewTankUI(Sprite img)
    {
        if (instance != null)
        {
            instance.tankImg.sprite = img;
            instance.Show();
        }
    }


    private void EffectAnimPlay(bool Play)
    {
        if (Play)
        {
            effectCoroutine = StartCoroutine(EffectIen());
        }
        else if (effectCoroutine != null)
        {
            StopCoroutine(effectCoroutine);
            effectCoroutine = null;
        }
    }
    IEnumerator EffectIen()
    {
        while (true)
        {
            EffectImg.rectTransform.Rotate(Vector3.forward, 0.5f);
            yield return null;
        }
    }


}
