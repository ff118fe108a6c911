/*
 * Shows a banner when the player reaches a new level in one of seven achievement categories, each
 * identified by a Chinese category key. ShowTip reads the category's current level and its
 * per-level "already shown" flags from MyAchievementData; for an unshown level it sets the flag,
 * has SetInfo fill the icon, localized text and star row, then PlayAnim slides the panel up and
 * back down. The same key must match a TextDic entry, a sprite name in iconSprits and a case in
 * both switches. Start must run before PlayAnim, since the slide targets use the Y position it
 * records.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AchievementGameCtrl : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so the component awakened last is the one other code reaches.
    /// </summary>
    public static AchievementGameCtrl instance;
    /// <summary>
    /// Looked up by sprite name equal to the category key; a missing name logs an error and leaves
    /// the banner icon null.
    /// </summary>
    public List<Sprite> iconSprits;
    /// <summary>
    /// SetInfo indexes this array up to level and up to each category's config array length, so it
    /// needs at least that many entries or it throws.
    /// </summary>
    public Image[] StartsImages;
    public Sprite StartNull, StartHave;
    public RectTransform rect;
    public Image AchieveImage;
    public Text AchieveText;
    /// <summary>
    /// The panel's resting anchored Y, read in Start; Anim uses it as the lower target and as the
    /// base of the upper one.
    /// </summary>
    float pos_y;
    /// <summary>
    /// Category key to the text configure ID passed to getContentTxt. Dictionary.Add throws on a
    /// duplicate key, so AddDic may run only once per instance.
    /// </summary>
    public Dictionary<string, int> TextDic = new Dictionary<string, int>();
    private void Awake() {
        instance = this;
        AddDic();
    }
    private void AddDic() {
        TextDic.Add("一共发射炮弹", 91);
        TextDic.Add("使用不同的皮肤游戏", 92);
        TextDic.Add("击杀坦克总数", 93);
        TextDic.Add("单局杀人数", 94);
        TextDic.Add("游戏局数", 95);
        TextDic.Add("积累金币", 96);
        TextDic.Add("连续登录", 97);
    }
    // Use this for initialization
    void Start () {
        // Read before any PlayAnim call has moved the panel.
        pos_y = rect.anchoredPosition.y;
	}
    /// <summary>
    /// 往上移动
    /// </summary>
    void Up(float targetY) {
        // DOAnchorPosY returns at once and tweens over 1.5 s; Up and Down differ only in the
        // target Anim passes.
        rect.DOAnchorPosY(targetY, 1.5f);
    }
    /// <summary>
    /// 往下移动
    /// </summary>
    void Down(float targetY) {
        rect.DOAnchorPosY(targetY, 1.5f);
    }
    /// <summary>
    /// 动画
    /// </summary>
    IEnumerator Anim() {
        // Example: panel height 120 and pos_y -100 give an upper target of 20.
        Up(rect.rect.height + pos_y);
        // The wait counts from the start of the upward tween, so the 3 s include the 1.5 s slide
        // and the banner rests about 1.5 s before Down.
        yield return new WaitForSeconds(3);
        Down(pos_y);
    }
    public void PlayAnim() {
        // Cancels a pending Down from an earlier call, so a new banner is not sent back down
        // early, and a slide still running from it, so it doesn't pull against the new one.
        StopAllCoroutines();
        rect.DOKill();
        // Every banner starts from anchored position zero, wherever an interrupted one was left.
        rect.anchoredPosition = Vector2.zero;
        StartCoroutine(Anim());
    }
    /// <summary>
    /// Compares the current language with nine values in turn and reads the matching field of the
    /// text configure; any other language gives an empty string.
    /// </summary>
    string getContentTxt(int contentID) {
        string text = string.Empty;

        if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.CNSimple) {
            text = MyInfoData.getTextConfigure(contentID).CNSimple;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.CNTrad) {
            text = MyInfoData.getTextConfigure(contentID).CNTrad;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.English) {
            text = MyInfoData.getTextConfigure(contentID).English;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Japanese) {
            text = MyInfoData.getTextConfigure(contentID).Japanese;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.German) {
            text = MyInfoData.getTextConfigure(contentID).German;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Swedish) {
            text = MyInfoData.getTextConfigure(contentID).Swedish;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Danish) {
            text = MyInfoData.getTextConfigure(contentID).Danish;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Thai) {
            text = MyInfoData.getTextConfigure(contentID).Thai;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Korean) {
            text = MyInfoData.getTextConfigure(contentID).Korean;
        }
        return text;
    }
    /// <summary>
    /// level is zero-based: stars 0..level get StartHave, the rest StartNull. Example: level 2 with
    /// five images fills 0, 1 and 2 and empties 3 and 4. If name is not in TextDic, the text keeps
    /// whatever the previous banner showed.
    /// </summary>
    public void SetInfo(string name, int level) {
        AchieveImage.sprite = GetAchieveSprit(name);
        if (TextDic.ContainsKey(name)) {
            AchieveText.text = getContentTxt(TextDic[name]);
        }
        for (int i = 0; i < level + 1; i++) {
            StartsImages[i].sprite = StartHave;
        }
        for (int i = level + 1; i < StartsImages.Length; i++) {
            StartsImages[i].sprite = StartNull;
        }
        // Shows exactly as many star slots as the category's config array has thresholds and hides
        // the rest; an unknown name leaves the slots' active state unchanged.
        switch (name) {
            case "一共发射炮弹":
                for (int i = 0; i < MyInfoData.gameData._AchievementShootShellCountConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementShootShellCountConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
            case "使用不同的皮肤游戏":
                for (int i = 0; i < MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
            case "击杀坦克总数":
                for (int i = 0; i < MyInfoData.gameData._AchievementKillCountConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementKillCountConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
            case "单局杀人数":
                for (int i = 0; i < MyInfoData.gameData._AchievementKillBestCountConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementKillBestCountConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
            case "游戏局数":
                for (int i = 0; i < MyInfoData.gameData._AchievementGameCountConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementGameCountConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
            case "积累金币":
                for (int i = 0; i < MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
            case "连续登录":
                for (int i = 0; i < MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; i++) {
                    StartsImages[i].gameObject.SetActive(true);
                }
                for (int i = MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; i < StartsImages.Length; i++) {
                    StartsImages[i].gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Linear search; the first sprite whose name matches wins.
    /// </summary>
    Sprite GetAchieveSprit(string name) {
        for (int i = 0; i < iconSprits.Count; i++) {
            if (iconSprits[i].name == name) {
                return iconSprits[i];
            }
        }
        Debug.LogError("找不到" + name);
        return null;
    }
    /// <summary>
    /// Returns true only when it showed a banner, and shows at most one per call. The level from
    /// MyAchievementData counts levels reached, so level n uses tip index n-1 and SetInfo level
    /// n-1; level 0 shows nothing. The tip flag is set before showing, so the same level is not
    /// shown again while the flag stays true.
    /// </summary>
    public bool ShowTip(string name) {
        switch (name) {
            case "一共发射炮弹":
                int MyShootShellCountLevel = MyAchievementData.GetMyShootShellCountLevel();
                // A level above the tip list's count would index past its end; a level equal to
                // the count still maps to index Count-1.
                if (MyShootShellCountLevel > MyAchievementData.Instance.MyShootShellTip.Count) {
                    return false;
                }
                // Example: level 3 with MyShootShellTip[2] false sets index 2 true and shows three
                // filled stars.
                if (MyShootShellCountLevel >= 1 && !MyAchievementData.Instance.MyShootShellTip[MyShootShellCountLevel - 1]) {
                    MyAchievementData.SetMyShootShellTip(MyShootShellCountLevel - 1, true);
                    SetInfo("一共发射炮弹", MyShootShellCountLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
            case "使用不同的皮肤游戏":
                // Same steps as the shell case, using the used-skin level and tip list.
                int MyUseSkinCountLevel = MyAchievementData.GetMyUseSkinCountLevel();
                if (MyUseSkinCountLevel > MyAchievementData.Instance.MyUsedSkinCountTip.Count) {
                    return false;
                }

                if (MyUseSkinCountLevel >= 1 && !MyAchievementData.Instance.MyUsedSkinCountTip[MyUseSkinCountLevel - 1]) {
                    MyAchievementData.SetMyUsedSkinCountTip(MyUseSkinCountLevel - 1, true);
                    SetInfo("使用不同的皮肤游戏", MyUseSkinCountLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
            case "击杀坦克总数":
                // Same steps, using the total-kill level and tip list.
                int MyKillCountLevel = MyAchievementData.GetMyKillCountLevel();
                if (MyKillCountLevel > MyAchievementData.Instance.MyKillCountTip.Count) {
                    return false;
                }
                if (MyKillCountLevel >= 1 && !MyAchievementData.Instance.MyKillCountTip[MyKillCountLevel - 1]) {
                    MyAchievementData.SetMyKillCountTip(MyKillCountLevel - 1, true);
                    SetInfo("击杀坦克总数", MyKillCountLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
            case "单局杀人数":
                // Same steps, using the best-kills level and tip list.
                int MyKillBestValueLevel = MyAchievementData.GetMyKillBestValueLevel();
                if (MyKillBestValueLevel > MyAchievementData.Instance.MyKillBestCountTip.Count) {
                    return false;
                }
                if (MyKillBestValueLevel >= 1 && !MyAchievementData.Instance.MyKillBestCountTip[MyKillBestValueLevel - 1]) {
                    MyAchievementData.SetMyKillBestCountTip(MyKillBestValueLevel - 1, true);
                    SetInfo("单局杀人数", MyKillBestValueLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
            case "游戏局数":
                // Same steps, using the game-count level and tip list.
                int MyGameCountLevel = MyAchievementData.GetMyGameCountLevel();
                if (MyGameCountLevel > MyAchievementData.Instance.MyGameCountTip.Count) {
                    return false;
                }
                if (MyGameCountLevel >= 1 && !MyAchievementData.Instance.MyGameCountTip[MyGameCountLevel - 1]) {
                    MyAchievementData.SetMyGameCountTip(MyGameCountLevel - 1, true);
                    SetInfo("游戏局数", MyGameCountLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
            case "积累金币":
                // Same steps, using the received-coin level and tip list.
                int MyReciveCoinCountLevel = MyAchievementData.GetMyReciveCoinCountLevel();
                if (MyReciveCoinCountLevel > MyAchievementData.Instance.MyRecieveCoinCountTip.Count) {
                    return false;
                }
                if (MyReciveCoinCountLevel >= 1 && !MyAchievementData.Instance.MyRecieveCoinCountTip[MyReciveCoinCountLevel - 1]) {
                    MyAchievementData.SetMyRecieveCoinCountTip(MyReciveCoinCountLevel - 1, true);
                    SetInfo("积累金币", MyReciveCoinCountLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
            case "连续登录":
                // Same steps, using the login-day level and tip list.
                int MyAccLoginDayLevel = MyAchievementData.GetMyAccLoginDayLevel();
                if (MyAccLoginDayLevel > MyAchievementData.Instance.MyAccLoginDayTip.Count) {
                    return false;
                }
                if (MyAccLoginDayLevel >= 1 && !MyAchievementData.Instance.MyAccLoginDayTip[MyAccLoginDayLevel - 1]) {
                    MyAchievementData.SetMyAccLoginDayTip(MyAccLoginDayLevel - 1, true);
                    SetInfo("连续登录", MyAccLoginDayLevel - 1);
                    PlayAnim();
                    return true;
                }
                break;
        }
        // Reached for an unknown key, level 0, or a level whose tip is already set.
        return false;
    }
}
