/*
 * Holds UI references for one achievement entry and, each time the object is enabled, resets
 * FillRct to the anchor origin with zero size.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementItemCtrl : MonoBehaviour {
    public string name;
    public Image Imagetype;
    public Text DescriptText;
    public Image[] StarsImages;
    public Slider slider;
    public Text sliderText;
    public Button reciveButton;
    public Image reciveImage;
    public Text recieveText;
    public Image tankIcon;
    public RectTransform FillRct;

    public RectTransform AwardPos;

    private void OnEnable() {
        if (FillRct == null) 
            return;
        FillRct.anchoredPosition = Vector2.zero;
        FillRct.sizeDelta = new Vector2(0, 0);
    }

    
}
