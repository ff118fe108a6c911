/*
 * Runs the settings panel: it binds the left-handed toggle and the SFX slider to
 * GlobalPersistanceData, swapping two canvas groups to match handedness. The static Show and Hide
 * work on the panel's own CanvasGroup through Instance, which Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingsCtrl : MonoBehaviour
{
    public static SettingsCtrl Instance;
    public Slider musicSlider;
    public Slider SFXSlider;
    public Toggle LeftHandedToggle;
    public Button CloseBTN, OpenBTN;
    public CanvasGroup leftHandedCG, UnleftHandedCG;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Registered before the initial values are applied at 512–513, so applying them can fire
        // the listeners, which write the same stored values back.
        this.LeftHandedToggle.onValueChanged.AddListener(delegate(bool value)
        {
            GlobalPersistanceData.Instance.UseLeftHanded = value;
            if (value == true)
            {
                leftHandedCG.alpha = 1;
                UnleftHandedCG.alpha = 0;
            }
            else
            {
                leftHandedCG.alpha = 0;
                UnleftHandedCG.alpha = 1;
            }
        });


        this.SFXSlider.onValueChanged.AddListener(delegate(float value)
        {
            GlobalPersistanceData.Instance.SFXVolume = value;
        });

        this.SFXSlider.value = GlobalPersistanceData.Instance.SFXVolume;
        this.LeftHandedToggle.isOn = GlobalPersistanceData.Instance.UseLeftHanded;

        // Sets the layouts directly as well, because the toggle listener fires only when isOn
        // actually changes.
        if (GlobalPersistanceData.Instance.UseLeftHanded == true)
        {
            leftHandedCG.alpha = 1;
            UnleftHandedCG.alpha = 0;
        }
        else
        {
            leftHandedCG.alpha = 0;
            UnleftHandedCG.alpha = 1;
        }
        this.CloseBTN.onClick.AddListener(Hide);
        this.OpenBTN.onClick.AddListener(delegate()
        {
            GA_Ctrl.clickset();
            Show();
        });
        foreach (var item in this.GetComponentsInChildren<TextView>())
        {
            item.Init();
        }
    }

    /// <summary>
    /// Fades in over 0.5 s but enables input at once.
    /// </summary>
    public static void Show()
    {
        Instance.GetComponent<CanvasGroup>().DOFade(1, .5f);
        Instance.GetComponent<CanvasGroup>().interactable = true;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = true;

    }

    /// <summary>
    /// Hides instantly, unlike the fade in Show.
    /// </summary>
    public static void Hide()
    {
        Instance.GetComponent<CanvasGroup>().alpha = 0;
        Instance.GetComponent<CanvasGroup>().interactable = false;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    void Update()
    {

    }
}
