/*
 * Runs the achievement panel. For each of seven goal kinds it reads a progress counter and a list
 * of per-level claim statuses from MyAchievementData and per-level targets and rewards from
 * MyInfoData, then fills one row's stars, progress bar, reward preview and claim button. Init also
 * marks the current level Finished once its target is met. A claim goes through ButtonOnclick,
 * which marks the level Recieved, grants the rewards, flies a coin or gem icon to its counter and
 * then reruns Init so the row moves to the next level. ShowPointUI runs at the end of every Init
 * and lights an indicator while any level of any kind waits to be claimed. The static Show and
 * Hide go through the instance set in Awake, so they need Awake to have run first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

using DG.Tweening;


public class AchievementCtrl : MonoBehaviour
{
    /// <summary>
    /// Maps a description key to the text id that getContentTxt looks up. AddDic fills it once from
    /// Awake, and Dictionary.Add throws on a duplicate key, so AddDic must not run twice on the
    /// same instance. For the coin and login rows the row name is not one of these keys, so Init
    /// reads those two entries with a literal key rather than by row name.
    /// </summary>
    public Dictionary<string, int> TextDic = new Dictionary<string, int>();
    /// <summary>
    /// Assigned in Awake, so if several instances exist the last one to wake wins. Show and Hide
    /// dereference it directly, so calling them before any Awake has run throws a
    /// NullReferenceException.
    /// </summary>
    public static AchievementCtrl instance;

    /// <summary>
    /// Rows are matched to goals by their own name field in Init. ButtonOnclick starts the reward
    /// animation from a fixed index, so the list must keep this order: shells, coins, kills, games,
    /// best kills, login, skins.
    /// </summary>
    public List<AchievementItemCtrl> AchievementItems;

    /// <summary>
    /// Controls whether the panel is seen and whether it takes input. Show and Hide set alpha,
    /// interactable and blocksRaycasts together. Start sets only alpha, so input blocking at launch
    /// depends on how the component is set up in the scene.
    /// </summary>
    public CanvasGroup cg;

    //类型图片
    public Sprite Sprite_ShootCount;   //一共射击炮弹数
    public Sprite Sprite_UsedSkinCount; //使用过的皮肤数
    public Sprite Sprite_KillCount; //累计杀人数
    public Sprite Sprite_KillBestCount; //单次游戏最高杀人数
    public Sprite Sprite_GameCount;      //总共游戏的数量
    public Sprite Sprite_RecieveCoinCount;      //累积获取的金币数量
    public Sprite Sprite_AccLoginCount; //连续登陆的次数

    //星星图片
    public Sprite Start_Heigh;
    /// <summary>
    /// Init gives Start_Heigh to the star of each level whose target has been reached and this
    /// sprite to every other star image in the row, including the hidden ones.
    /// </summary>
    public Sprite Start_Low;

    //宝石和金币图片
    public Sprite DiamondSprit;
    public Sprite CoinSprit;
    /// <summary>
    /// Init swaps the claim button's sprite between these two: ButtonCanClick when the shown
    /// level's status is Finished, and ButtonCannotClick otherwise, alongside the interactable
    /// flag.
    /// </summary>
    public Sprite ButtonCanClick;
    public Sprite ButtonCannotClick;
    //坦克
    public List<Sprite> TankIcon;
    /// <summary>
    /// The scroll content of the list. Start and every Show reset its anchoredPosition to zero, so
    /// the list always opens at its origin instead of where it was last scrolled.
    /// </summary>
    public RectTransform Content;

    /// <summary>
    /// The parent that RecieveAwardAnim puts each flying reward icon under, so the clones draw on
    /// the panel's canvas.
    /// </summary>
    public RectTransform rect;
    /// <summary>
    /// The template cloned for every reward flight. RecieveAwardAnim fetches an Image on it and
    /// AwardDestroy fetches a CanvasGroup, so the prefab must carry both components or those
    /// GetComponent calls return null and the next access throws.
    /// </summary>
    public RectTransform Prefab;
    /// <summary>
    /// CoinPos and GemPos are only used for their world positions, as the end points of the coin
    /// and gem flights in ButtonOnclick.
    /// </summary>
    public RectTransform CoinPos;
    public RectTransform GemPos;

    /// <summary>
    /// The indicator that ShowPointUI turns on or off. It toggles the Image component's enabled
    /// flag, not the GameObject, so child objects stay as they are.
    /// </summary>
    public Image pointImage;
    public Button closeBtn;
    public Button openBtn;
    public Button GCBtn;

    /// <summary>
    /// A scratch flag that ShowPointUI resets to false at the start of each call. Nothing else
    /// reads it.
    /// </summary>
    private bool showPoint = false;


    /// <summary>
    /// Sets the singleton and the text keys before any Start runs, so other scripts may call Show
    /// from their own Start.
    /// </summary>
    void Awake()
    {
        instance = this;

        AddDic();
    }

    void AddDic()
    {
        TextDic.Add("一共发射炮弹", 91);
        TextDic.Add("使用不同的皮肤游戏", 92);
        TextDic.Add("击杀坦克总数", 93);
        TextDic.Add("单局杀人数", 94);
        TextDic.Add("游戏局数", 95);
        TextDic.Add("积累金币", 96);
        TextDic.Add("连续登录", 97);
    }

    /// <summary>
    /// Fetches the text record for contentID and returns the field that matches the current
    /// language. The record is read once and the language is compared branch by branch. A language
    /// that none of the branches lists falls through and returns string.Empty, so the row's
    /// description shows blank instead of falling back to another language.
    /// </summary>
    string getContentTxt(int contentID)
    {
        string text = string.Empty;
        var textConfig = MyInfoData.getTextConfigure(contentID);

        if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.CNSimple)
        {
            text = textConfig.CNSimple;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.CNTrad)
        {
            text = textConfig.CNTrad;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.English)
        {
            text = textConfig.English;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Japanese)
        {
            text = textConfig.Japanese;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.German)
        {
            text = textConfig.German;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Swedish)
        {
            text = textConfig.Swedish;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Danish)
        {
            text = textConfig.Danish;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Thai)
        {
            text = textConfig.Thai;
        }
        else if (GlobalPersistanceData.GetCurrentLanguage() == GlobalPersistanceData.Language.Korean)
        {
            text = textConfig.Korean;
        }

        return text;
    }

    /// <summary>
    /// The order matters here. Alpha goes to 0 so the panel starts invisible, and Init still fills
    /// every row and sets the indicator while the panel is hidden. AddEvent runs only here, so the
    /// open, close and leaderboard listeners are added once per instance and are not stacked by
    /// later Show calls.
    /// </summary>
    void Start()
    {
        cg.alpha = 0;
        Content.anchoredPosition = Vector2.zero;
        Init();
        AddEvent();

    }


    /// <summary>
    /// Init runs first, so counters that changed while the panel was closed are read again and any
    /// newly reached level is promoted before the fade begins. The fade starts from the current
    /// alpha and lasts 0.5 s. Interaction is enabled at once, so the rows can be clicked during the
    /// fade.
    /// </summary>
    public static void Show()
    {
        instance.Init();
        instance.Content.anchoredPosition = Vector2.zero;
        instance.cg.DOFade(1, 0.5f);
        instance.cg.interactable = true;
        instance.cg.blocksRaycasts = true;
    }

    /// <summary>
    /// DOKill stops a fade-in that may still be running. Without it, a Hide called during Show's
    /// 0.5 s fade would set alpha to 0 and the tween would then raise it again.
    /// </summary>
    public static void Hide()
    {
        instance.cg.DOKill();
        instance.cg.alpha = 0;
        instance.cg.interactable = false;
        instance.cg.blocksRaycasts = false;
    }

    #region
    /// <summary>
    /// Rebuilds every row from the live data and also writes to MyAchievementData, because it
    /// promotes a reached level from DontFinish to Finished. Start, Show and ButtonOnclick call it.
    /// Each of the seven branches follows the same steps on its own counter, config array and
    /// status list: set the type icon and description, count and draw the stars, pick the level to
    /// show, promote it if reached, show the progress, bind or disable the claim button, and show
    /// the reward preview.
    /// </summary>
    void Init()
    {
        for (int i = 0; i < AchievementItems.Count; i++)
        {
            // Rows are identified by the row's own name field, which hides the GameObject name, so
            // a row whose name field matches no goal is silently skipped.
            if (AchievementItems[i].name == "一共发射炮弹")
            {
                AchievementItems[i].Imagetype.sprite = Sprite_ShootCount;
                // Here the row name is itself a TextDic key. If the key is missing, the guard
                // skips the lookup and DescriptText keeps whatever text it already had.
                if (TextDic.ContainsKey(AchievementItems[i].name))
                {
                    AchievementItems[i].DescriptText.text = getContentTxt(TextDic[AchievementItems[i].name]);
                }
                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                // Counts the leading levels whose target has been reached and stops at the first
                // one not reached, so a later lower target cannot add a star. With targets 10, 50,
                // 100 and 60 shells fired, levels 0 and 1 pass, level 2 fails, and
                // hasPassedStarCount ends at 2.
                for (int z = 0; z < MyInfoData.gameData._AchievementShootShellCountConfigure.Length; z++)
                {
                    // The comparison is >=, so a counter exactly equal to the target counts as
                    // reached. Target is stored as a string, and int.Parse throws a
                    // FormatException if the config holds anything but an integer.
                    if (MyAchievementData.Instance.MyShootShellCount.Value >= int.Parse(MyInfoData.gameData._AchievementShootShellCountConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementShootShellCountConfigure.Length; o++)
                {
                    // Precondition: the row needs at least as many StarsImages as there are config
                    // levels, because this loop indexes them up to the config length.
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementShootShellCountConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    // Any star images beyond the number of config levels are hidden. With 3 levels
                    // and 5 images, images 3 and 4 are switched off.
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                // The loop runs y from 1 to hasPassedStarCount, so indices 0 to hasPassedStarCount
                // - 1 get the bright sprite. With 2 passed, images 0 and 1 are bright.
                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                // This loop covers indices hasPassedStarCount to StarsImages.Length - 1, hidden
                // ones included. With 2 passed and 5 images, images 2, 3 and 4 get Start_Low, so
                // no bright sprite from an earlier Init stays behind.
                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                // Walks the status list and stops at the first level that is Finished or
                // DontFinish. Any other status, such as Recieved, moves on to the next level. For
                // [Recieved, Recieved, DontFinish, DontFinish] the result is 2, and for [Recieved,
                // Finished, DontFinish] it is 1, so a level waiting to be claimed is shown before
                // any unfinished one.
                for (int y = 0; y < MyAchievementData.Instance.MyShootShellCountButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyShootShellCountButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    // Stopping at the last index means that once every level has been claimed, the
                    // row stays on the top level and shows its target with a disabled button.
                    if (MyAchievementData.Instance.MyShootShellCountButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyShootShellCountButtonStatus.Count - 1))
                    {
                        break;
                    }

                    // The counter grows by one on every pass that does not break, so at the break
                    // it always equals y. For an empty status list it stays 0, and the
                    // status[recieveStatuLevel] reads below then throw, so every kind needs at
                    // least one status entry.
                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyShootShellCount.Value >= int.Parse(MyInfoData.getAchievementShootShellCountConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyShootShellCountButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // Only the level picked above is promoted in a call. A higher level the
                    // counter has already passed is promoted in a later Init, which happens after
                    // this one is claimed and the walk moves past its Recieved status. Requiring
                    // DontFinish means a Recieved level is never set back to Finished.
                    MyAchievementData.SetMyShootShellCountButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                // Shows the counter against the current level's target, for example "60/100". On
                // the top level the counter can exceed it, as in "120/100". The next line divides
                // by a float, so 60 over 100 gives 0.6 and not the integer 0, and Unity's Slider
                // clamps a value above its range to the maximum.
                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyShootShellCount.Value + "/" + int.Parse(MyInfoData.getAchievementShootShellCountConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyShootShellCount.Value / float.Parse(MyInfoData.getAchievementShootShellCountConfigure(recieveStatuLevel).Target);

                // The status is read again from MyAchievementData rather than from a copy taken
                // before the promotion step above.
                if (MyAchievementData.Instance.MyShootShellCountButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    // Init runs many times on the same buttons, so old listeners are removed
                    // first. Without this, each Show would add one more handler and a single click
                    // would claim the level several times.
                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    // The lambda captures recieveStatuLevel, a local declared new in each Init
                    // call, so the click claims the level worked out in this call. The next Init
                    // removes it before binding a new one.
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        ButtonOnclick(
                            "一共发射炮弹"
                            , recieveStatuLevel
                        );
                    });

                }
                else
                {
                    // This branch leaves any existing listeners in place. The button's
                    // interactable flag being false is what stops clicks, and ButtonOnclick strips
                    // all rows' listeners before it reruns Init.
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    // For a coin reward, the tank icon is hidden and the shared image and text
                    // show the coin sprite and amount. SetNativeSize resizes the Image to the
                    // pixel size of whichever sprite it now holds, because the same Image switches
                    // between the coin and gem sprites.
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementShootShellCountConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementShootShellCountConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    // For a tank reward, only the tank icon shows. Its sprite comes from the
                    // TankIcon list matched by sprite name, and if no name matches, GetTankIcon
                    // logs an error and the icon gets a null sprite.
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementShootShellCountConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    // GetAwardType returns an empty string when the coin, diamond and tank fields
                    // are all "0". The preview then keeps the sprites and text from the previous
                    // Init.
                    default:
                        break;
                }
            }
            else if (AchievementItems[i].name == "累积获得金币")
            {
                AchievementItems[i].Imagetype.sprite = Sprite_RecieveCoinCount;
                // This row reads a literal key because its name is not a TextDic key. There is no
                // ContainsKey guard, so removing that entry from AddDic would throw a
                // KeyNotFoundException here.
                AchievementItems[i].DescriptText.text = getContentTxt(TextDic["积累金币"]);
                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                // The coin row compares MyReciveCoinCount with the targets in
                // _AchievementReciveCoinCountConfigure, and draws its stars the same way as the
                // shell row.
                for (int z = 0; z < MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; z++)
                {
                    if (MyAchievementData.Instance.MyReciveCoinCount.Value >= int.Parse(MyInfoData.gameData._AchievementReciveCoinCountConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; o++)
                {
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                // The status list for this row is MyRecieveCoinCountButtonStatus, spelled
                // differently from the counter, and the same walk picks the level to show.
                for (int y = 0; y < MyAchievementData.Instance.MyRecieveCoinCountButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyRecieveCoinCountButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    if (MyAchievementData.Instance.MyRecieveCoinCountButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyRecieveCoinCountButtonStatus.Count - 1))
                    {
                        break;
                    }

                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyReciveCoinCount.Value >= int.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyRecieveCoinCountButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // The same one-level promotion applies, written through the coin-specific
                    // setter.
                    MyAchievementData.SetMyRecieveCoinCountButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyReciveCoinCount.Value + "/" + int.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyReciveCoinCount.Value / float.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(recieveStatuLevel).Target);

                if (MyAchievementData.Instance.MyRecieveCoinCountButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        // The string passed here must match the case labels in ButtonOnclick and
                        // GetAwardType exactly, or the claim does nothing and the preview stays
                        // unset.
                        ButtonOnclick(
                            "累积获得金币"
                            , recieveStatuLevel
                        );
                    });
                }
                else
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementReciveCoinCountConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementReciveCoinCountConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementReciveCoinCountConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    default:
                        break;
                }
            }
            else if (AchievementItems[i].name == "击杀坦克总数")
            {
                // The kill-total row uses the guarded lookup because its row name is a TextDic
                // key.
                AchievementItems[i].Imagetype.sprite = Sprite_KillCount;
                if (TextDic.ContainsKey(AchievementItems[i].name))
                {
                    AchievementItems[i].DescriptText.text = getContentTxt(TextDic[AchievementItems[i].name]);
                }

                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                for (int z = 0; z < MyInfoData.gameData._AchievementKillCountConfigure.Length; z++)
                {
                    // Stars here come from MyKillCount, the running total of kills, checked
                    // against _AchievementKillCountConfigure.
                    if (MyAchievementData.Instance.MyKillCount.Value >= int.Parse(MyInfoData.gameData._AchievementKillCountConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementKillCountConfigure.Length; o++)
                {
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementKillCountConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                for (int y = 0; y < MyAchievementData.Instance.MyKillCountButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyKillCountButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    if (MyAchievementData.Instance.MyKillCountButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyKillCountButtonStatus.Count - 1))
                    {
                        break;
                    }

                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyKillCount.Value >= int.Parse(MyInfoData.getAchievementKillCountConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyKillCountButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // Promotes the chosen kill-total level when its target is met.
                    MyAchievementData.SetMyKillCountButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyKillCount.Value + "/" + int.Parse(MyInfoData.getAchievementKillCountConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyKillCount.Value / float.Parse(MyInfoData.getAchievementKillCountConfigure(recieveStatuLevel).Target);

                if (MyAchievementData.Instance.MyKillCountButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        // ButtonOnclick plays this row's reward flight from AchievementItems[2],
                        // so this row must sit at index 2 of the list.
                        ButtonOnclick(
                            "击杀坦克总数"
                            , recieveStatuLevel
                        );
                    });
                }
                else
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementKillCountConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementKillCountConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementKillCountConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    default:
                        break;
                }
            }
            else if (AchievementItems[i].name == "游戏局数")
            {
                // The games-played row uses Sprite_GameCount and a guarded description lookup.
                AchievementItems[i].Imagetype.sprite = Sprite_GameCount;
                if (TextDic.ContainsKey(AchievementItems[i].name))
                {
                    AchievementItems[i].DescriptText.text = getContentTxt(TextDic[AchievementItems[i].name]);
                }

                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                for (int z = 0; z < MyInfoData.gameData._AchievementGameCountConfigure.Length; z++)
                {
                    // MyGameCount is checked against the game-count targets, one star per level
                    // reached in order.
                    if (MyAchievementData.Instance.MyGameCount.Value >= int.Parse(MyInfoData.gameData._AchievementGameCountConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementGameCountConfigure.Length; o++)
                {
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementGameCountConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                for (int y = 0; y < MyAchievementData.Instance.MyGameCountButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyGameCountButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    if (MyAchievementData.Instance.MyGameCountButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyGameCountButtonStatus.Count - 1))
                    {
                        break;
                    }

                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyGameCount.Value >= int.Parse(MyInfoData.getAchievementGameCountConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyGameCountButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // Promotes the chosen games-played level when its target is met.
                    MyAchievementData.SetMyGameCountButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyGameCount.Value + "/" + int.Parse(MyInfoData.getAchievementGameCountConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyGameCount.Value / float.Parse(MyInfoData.getAchievementGameCountConfigure(recieveStatuLevel).Target);

                if (MyAchievementData.Instance.MyGameCountButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        // This claim runs the "游戏局数" case, whose flight starts from
                        // AchievementItems[3].
                        ButtonOnclick(
                            "游戏局数"
                            , recieveStatuLevel
                        );
                    });

                }
                else
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementGameCountConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementGameCountConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementGameCountConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    default:
                        break;
                }
            }
            else if (AchievementItems[i].name == "单局杀人数")
            {
                // The best-kills row compares a single best value rather than a running total, so
                // its stars reflect the best game.
                AchievementItems[i].Imagetype.sprite = Sprite_KillBestCount;
                if (TextDic.ContainsKey(AchievementItems[i].name))
                {
                    AchievementItems[i].DescriptText.text = getContentTxt(TextDic[AchievementItems[i].name]);
                }

                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                for (int z = 0; z < MyInfoData.gameData._AchievementKillBestCountConfigure.Length; z++)
                {
                    // MyKillBestValue is read on each pass, so a new best recorded between
                    // openings raises the stars at the next Show.
                    if (MyAchievementData.Instance.MyKillBestValue.Value >= int.Parse(MyInfoData.gameData._AchievementKillBestCountConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementKillBestCountConfigure.Length; o++)
                {
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementKillBestCountConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                for (int y = 0; y < MyAchievementData.Instance.MyKillBestCountButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyKillBestCountButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    if (MyAchievementData.Instance.MyKillBestCountButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyKillBestCountButtonStatus.Count - 1))
                    {
                        break;
                    }

                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyKillBestValue.Value >= int.Parse(MyInfoData.getAchievementKillBestCountConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyKillBestCountButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // Promotes the chosen best-kills level when its target is met.
                    MyAchievementData.SetMyKillBestCountButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyKillBestValue.Value + "/" + int.Parse(MyInfoData.getAchievementKillBestCountConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyKillBestValue.Value / float.Parse(MyInfoData.getAchievementKillBestCountConfigure(recieveStatuLevel).Target);

                if (MyAchievementData.Instance.MyKillBestCountButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        // This claim runs the "单局杀人数" case, whose flight starts from
                        // AchievementItems[4].
                        ButtonOnclick(
                            "单局杀人数"
                            , recieveStatuLevel
                        );
                    });
                }
                else
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementKillBestCountConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementKillBestCountConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementKillBestCountConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    default:
                        break;
                }
            }
            else if (AchievementItems[i].name == "连续登陆")
            {
                // The login row uses Sprite_AccLoginCount for its type icon.
                AchievementItems[i].Imagetype.sprite = Sprite_AccLoginCount;

                // Another literal key: the row name "连续登陆" and the key "连续登录" are different
                // strings, and there is no guard, so a missing key throws.
                AchievementItems[i].DescriptText.text = getContentTxt(TextDic["连续登录"]);

                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                for (int z = 0; z < MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; z++)
                {
                    // MyAccLoginDay is compared with the targets in
                    // _AchievementAccLoginDayConfigure.
                    if (MyAchievementData.Instance.MyAccLoginDay.Value >= int.Parse(MyInfoData.gameData._AchievementAccLoginDayConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; o++)
                {
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                for (int y = 0; y < MyAchievementData.Instance.MyAccLoginDayButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyAccLoginDayButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    if (MyAchievementData.Instance.MyAccLoginDayButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyAccLoginDayButtonStatus.Count - 1))
                    {
                        break;
                    }

                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyAccLoginDay.Value >= int.Parse(MyInfoData.getAchievementAccLoginDayConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyAccLoginDayButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // Promotes the chosen login level when its target is met.
                    MyAchievementData.SetMyAccLoginDayButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyAccLoginDay.Value + "/" + int.Parse(MyInfoData.getAchievementAccLoginDayConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyAccLoginDay.Value / float.Parse(MyInfoData.getAchievementAccLoginDayConfigure(recieveStatuLevel).Target);

                if (MyAchievementData.Instance.MyAccLoginDayButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        // The string here is the row name, not the TextDic key, because
                        // ButtonOnclick and GetAwardType switch on the row name.
                        ButtonOnclick(
                            "连续登陆"
                            , recieveStatuLevel
                        );
                    });
                }
                else
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementAccLoginDayConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementAccLoginDayConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementAccLoginDayConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    default:
                        break;
                }
            }
            else if (AchievementItems[i].name == "使用不同的皮肤游戏")
            {
                // The skins row uses a guarded description lookup, with the row name as its key.
                AchievementItems[i].Imagetype.sprite = Sprite_UsedSkinCount;
                if (TextDic.ContainsKey(AchievementItems[i].name))
                {
                    AchievementItems[i].DescriptText.text = getContentTxt(TextDic[AchievementItems[i].name]);
                }

                //1、计算已经完成了几颗星
                //2、找出改显示的星星索引
                int hasPassedStarCount = 0;
                for (int z = 0; z < MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; z++)
                {
                    // The counter MyUseSkinCount pairs with _AchievementUsedSkinCountConfigure and
                    // the status list MyUsedSkinCountButtonStatus.
                    if (MyAchievementData.Instance.MyUseSkinCount.Value >= int.Parse(MyInfoData.gameData._AchievementUsedSkinCountConfigure[z].Target))
                    {
                        hasPassedStarCount++;
                    }
                    else
                    {
                        break;
                    }
                }

                //首先显示正真拥有的星星
                for (int o = 0; o < MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; o++)
                {
                    AchievementItems[i].StarsImages[o].gameObject.SetActive(true);
                }

                //接着关闭多余的星星
                for (int p = MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; p < AchievementItems[i].StarsImages.Length; p++)
                {
                    AchievementItems[i].StarsImages[p].gameObject.SetActive(false);
                }

                for (int y = 1; y < hasPassedStarCount + 1; y++)
                {
                    AchievementItems[i].StarsImages[y - 1].sprite = Start_Heigh;
                }

                for (int u = hasPassedStarCount + 1; u < AchievementItems[i].StarsImages.Length + 1; u++)
                {
                    AchievementItems[i].StarsImages[u - 1].sprite = Start_Low;
                }


                //首先找出该显示第几级的数据,如果-1是需要领取的  0，1，2, 3,
                int recieveStatuLevel = 0;
                for (int y = 0; y < MyAchievementData.Instance.MyUsedSkinCountButtonStatus.Count; y++)
                {
                    if (MyAchievementData.Instance.MyUsedSkinCountButtonStatus[y] == ReciveStatuType.Finished)
                    {
                        recieveStatuLevel = y;
                        break;
                    }

                    if (MyAchievementData.Instance.MyUsedSkinCountButtonStatus[y] == ReciveStatuType.DontFinish || y == (MyAchievementData.Instance.MyUsedSkinCountButtonStatus.Count - 1))
                    {
                        break;
                    }

                    recieveStatuLevel += 1;
                }

                //显示最后一个，一定是最高级
                //2、找出改显示的奖励数值
                if (MyAchievementData.Instance.MyUseSkinCount.Value >= int.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(recieveStatuLevel).Target) && MyAchievementData.Instance.MyUsedSkinCountButtonStatus[recieveStatuLevel] == ReciveStatuType.DontFinish)
                {
                    // Promotes the chosen skins level when its target is met.
                    MyAchievementData.SetMyUsedSkinCountButtonStatus(recieveStatuLevel, ReciveStatuType.Finished);
                }

                AchievementItems[i].sliderText.text = MyAchievementData.Instance.MyUseSkinCount.Value + "/" + int.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(recieveStatuLevel).Target);
                //这个是用来设置进度条的进度的
                AchievementItems[i].slider.value = MyAchievementData.Instance.MyUseSkinCount.Value / float.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(recieveStatuLevel).Target);

                if (MyAchievementData.Instance.MyUsedSkinCountButtonStatus[recieveStatuLevel] == ReciveStatuType.Finished)
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCanClick;
                    AchievementItems[i].reciveButton.interactable = true;

                    AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
                    AchievementItems[i].reciveButton.onClick.AddListener(() =>
                    {
                        // This claim runs the last case in ButtonOnclick, whose flight starts from
                        // AchievementItems[6].
                        ButtonOnclick(
                            "使用不同的皮肤游戏"
                            , recieveStatuLevel
                        );
                    });

                }
                else
                {
                    AchievementItems[i].reciveButton.image.sprite = ButtonCannotClick;
                    AchievementItems[i].reciveButton.interactable = false;
                }

                //显示奖励分别是什么类型的
                switch (GetAwardType(AchievementItems[i].name, recieveStatuLevel))
                {
                    case "金币":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = CoinSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementUsedSkinCountConfigure(recieveStatuLevel).Award_Coin.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "宝石":
                        ShowTankIcon(AchievementItems[i], false);
                        AchievementItems[i].reciveImage.sprite = DiamondSprit;
                        AchievementItems[i].recieveText.text = MyInfoData.getAchievementUsedSkinCountConfigure(recieveStatuLevel).Award_Diamond.ToString();
                        AchievementItems[i].reciveImage.SetNativeSize();
                        break;
                    case "坦克":
                        ShowTankIcon(AchievementItems[i], true);
                        AchievementItems[i].tankIcon.sprite = GetTankIcon(MyInfoData.getAchievementUsedSkinCountConfigure(recieveStatuLevel).Award_TankID);
                        break;
                    default:
                        break;
                }
            }
        }

        // Runs after all the rows, so levels promoted to Finished during this pass already count
        // toward the indicator.
        this.ShowPointUI();
    }
    #endregion

    /// <summary>
    /// Turns on the indicator if any level of any of the seven kinds has status Finished, whether
    /// or not a matching row exists in AchievementItems. It reads the status lists directly and
    /// does no promotion itself, so calling it alone will not notice a target that Init has not
    /// promoted yet.
    /// </summary>
    public void ShowPointUI()
    {
        //完成还没有领取
        showPoint = false;

        // The lists are checked in a fixed order. Once one match is found, the showPoint check at
        // the top of each later loop ends that loop on its first pass, so no further statuses are
        // read.
        for (int i = 0; i < MyAchievementData.Instance.MyAccLoginDayButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyAccLoginDayButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        for (int i = 0; i < MyAchievementData.Instance.MyGameCountButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyGameCountButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        for (int i = 0; i < MyAchievementData.Instance.MyKillBestCountButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyKillBestCountButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        for (int i = 0; i < MyAchievementData.Instance.MyKillCountButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyKillCountButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        for (int i = 0; i < MyAchievementData.Instance.MyRecieveCoinCountButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyRecieveCoinCountButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        for (int i = 0; i < MyAchievementData.Instance.MyShootShellCountButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyShootShellCountButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        for (int i = 0; i < MyAchievementData.Instance.MyUsedSkinCountButtonStatus.Count; i++)
        {
            if (showPoint)
            {
                break;
            }

            if (MyAchievementData.Instance.MyUsedSkinCountButtonStatus[i] == ReciveStatuType.Finished)
            {
                showPoint = true;
                break;
            }
        }

        // With the flag settled, only the Image component is switched, and both branches write it,
        // so a stale state from an earlier call is always overwritten.
        if (showPoint)
        {
            pointImage.enabled = true;
        }
        else
        {
            pointImage.enabled = false;
        }
    }


    /// <summary>
    /// Handles a claim for a goal kind and a level. It sets the level to Recieved, adds the coin
    /// and gem amounts, unlocks a tank if one is awarded, and plays a coin or gem flight from the
    /// row at a fixed list index. It then clears every row's listeners and reruns Init. A type
    /// string that matches no case skips the grant but still clears the listeners and reruns Init.
    /// </summary>
    void ButtonOnclick(string type, int level)
    {
        switch (type)
        {
            case "一共发射炮弹":
                // Marked Recieved before anything else. Init's level walk moves past Recieved, so
                // the rerun at the end moves this row on to the next level.
                MyAchievementData.SetMyShootShellCountButtonStatus(level, ReciveStatuType.Recieved);

                // Both the diamond and the coin amounts are added, and a "0" field adds nothing. A
                // level that lists both gets both, even though GetAwardType picks only the coin
                // flight.
                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementShootShellCountConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementShootShellCountConfigure(level).Award_Coin));

                // An Award_TankID of 0 means no tank. Any other id is unlocked and shown in the
                // new-tank window.
                if (int.Parse(MyInfoData.getAchievementShootShellCountConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementShootShellCountConfigure(level).Award_TankID));
                    // The window's sprite is loaded from Resources at "TankICON/" plus the id.
                    // That is a different source from the TankIcon list that the row preview
                    // matches by name.
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementShootShellCountConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("一共发射炮弹", level))
                {
                    case "金币":
                        // The flight runs from the row's AwardPos at index 0 to CoinPos, with the
                        // clone at 0.55 of its native size.
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[0].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[0].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        // A tank reward plays no flight. The new-tank window opened above is its
                        // only feedback.
                        break;
                    default:
                        break;
                }
                break;
            case "累积获得金币":
                // Coin-total claims follow the same steps through the coin-specific setter and
                // config, and animate from AchievementItems[1].
                MyAchievementData.SetMyRecieveCoinCountButtonStatus(level, ReciveStatuType.Recieved);

                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(level).Award_Coin));

                if (int.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementReciveCoinCountConfigure(level).Award_TankID));
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementReciveCoinCountConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("累积获得金币", level))
                {
                    case "金币":
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[1].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[1].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        break;
                    default:
                        break;
                }

                break;
            case "击杀坦克总数":
                // Kill-total claims follow the same steps and animate from AchievementItems[2].
                MyAchievementData.SetMyKillCountButtonStatus(level, ReciveStatuType.Recieved);

                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementKillCountConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementKillCountConfigure(level).Award_Coin));

                if (int.Parse(MyInfoData.getAchievementKillCountConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementKillCountConfigure(level).Award_TankID));
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementKillCountConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("击杀坦克总数", level))
                {
                    case "金币":
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[2].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[2].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        break;
                    default:
                        break;
                }
                break;
            case "游戏局数":
                // Games-played claims follow the same steps and animate from AchievementItems[3].
                MyAchievementData.SetMyGameCountButtonStatus(level, ReciveStatuType.Recieved);

                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementGameCountConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementGameCountConfigure(level).Award_Coin));

                if (int.Parse(MyInfoData.getAchievementGameCountConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementGameCountConfigure(level).Award_TankID));
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementGameCountConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("游戏局数", level))
                {
                    case "金币":
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[3].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[3].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        break;
                    default:
                        break;
                }
                break;
            case "单局杀人数":
                // Best-kills claims follow the same steps and animate from AchievementItems[4].
                MyAchievementData.SetMyKillBestCountButtonStatus(level, ReciveStatuType.Recieved);

                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementKillBestCountConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementKillBestCountConfigure(level).Award_Coin));

                if (int.Parse(MyInfoData.getAchievementKillBestCountConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementKillBestCountConfigure(level).Award_TankID));
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementKillBestCountConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("单局杀人数", level))
                {
                    case "金币":
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[4].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[4].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        break;
                    default:
                        break;
                }
                break;
            case "连续登陆":
                // Login claims follow the same steps and animate from AchievementItems[5].
                MyAchievementData.SetMyAccLoginDayButtonStatus(level, ReciveStatuType.Recieved);

                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementAccLoginDayConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementAccLoginDayConfigure(level).Award_Coin));

                if (int.Parse(MyInfoData.getAchievementAccLoginDayConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementAccLoginDayConfigure(level).Award_TankID));
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementAccLoginDayConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("连续登陆", level))
                {
                    case "金币":
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[5].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[5].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        break;
                    default:
                        break;
                }
                break;
            case "使用不同的皮肤游戏":
                // Skins claims follow the same steps and animate from AchievementItems[6].
                MyAchievementData.SetMyUsedSkinCountButtonStatus(level, ReciveStatuType.Recieved);

                GlobalPersistanceData.AddGem(int.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(level).Award_Diamond));
                GlobalPersistanceData.AddCoin(int.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(level).Award_Coin));

                if (int.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(level).Award_TankID) != 0)
                {
                    GlobalPersistanceData.UnlockTank(int.Parse(MyInfoData.getAchievementUsedSkinCountConfigure(level).Award_TankID));
                    GetNewTankUICtrl.ShowGetNewTankUI(Resources.Load<Sprite>("TankICON/" + MyInfoData.getAchievementUsedSkinCountConfigure(level).Award_TankID));
                }

                //播放动画
                switch (GetAwardType("使用不同的皮肤游戏", level))
                {
                    case "金币":
                        RecieveAwardAnim(AwardTypeEnum.Coin, AchievementItems[6].AwardPos, CoinPos, rect, 0.55f);
                        break;
                    case "宝石":
                        RecieveAwardAnim(AwardTypeEnum.Diamond, AchievementItems[6].AwardPos, GemPos, rect, 0.55f);
                        break;
                    case "坦克":
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }

        // Every row's listeners are removed, so a button that Init now leaves disabled keeps no
        // handler for the level just claimed. Init then binds a fresh one only on rows whose shown
        // level is Finished.
        for (int i = 0; i < AchievementItems.Count; i++)
        {
            AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
        }

        // The rerun shows the next level's target and reward, promotes it if already reached, and
        // refreshes the indicator through ShowPointUI.
        Init();
    }

    /// <summary>
    /// The tank icon and the reward image and text are mutually exclusive, so one call sets all
    /// three and no mix from an earlier state is left showing.
    /// </summary>
    void ShowTankIcon(AchievementItemCtrl item, bool isShow)
    {
        item.tankIcon.enabled = isShow;
        item.reciveImage.enabled = !isShow;
        item.recieveText.enabled = !isShow;
    }

    /// <summary>
    /// A linear search through the TankIcon list comparing each sprite's name with ID, so the
    /// sprite assets must be named after the config's tank ids. The first match wins.
    /// </summary>
    public Sprite GetTankIcon(string ID)
    {
        for (int i = 0; i < TankIcon.Count; i++)
        {
            if (TankIcon[i].name == ID)
            {
                return TankIcon[i];
            }
        }
        // When no sprite matches, it logs an error and returns null, and the caller assigns that
        // null.
        Debug.LogError("找不到对应坦克小图标");
        return null;
    }


    /// <summary>
    /// Spawns one clone of Prefab per claim and flies it from startPos to targetPos in world space,
    /// then leaves its removal to the AwardDestroy coroutine.
    /// </summary>
    public void RecieveAwardAnim(AwardTypeEnum type, RectTransform startPos, RectTransform targetPos, RectTransform parentRect, float scale)
    {
        RectTransform t = Instantiate(Prefab);
        // SetParent keeps the clone's world position by default, and the next lines set its
        // position and scale explicitly, so the prefab's own transform values don't matter.
        t.SetParent(parentRect);
        switch (type)
        {
            // For none and TankSkin, the clone keeps the prefab's own sprite and size.
            case AwardTypeEnum.none:
                break;
            case AwardTypeEnum.Coin:
                // This needs an Image on the prefab. SetNativeSize comes before the scale is
                // applied, so the flying icon ends up at scale times the sprite's pixel size.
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
        t.localScale = Vector3.one * scale;
        // A 1.5 s DOTween move to the target's world position, taken once at call time, so moving
        // CoinPos or GemPos during the flight does not change where the clone goes.
        t.DOMove(targetPos.position, 1.5f);
        // The coroutine runs on this component, so OnDestroy's StopAllCoroutines cancels any
        // removal still pending.
        StartCoroutine(AwardDestroy(t));
    }


    /// <summary>
    /// Removes one reward clone. It waits 1.2 s, then on each frame that the clone's CanvasGroup
    /// alpha is still above 0.1 it starts another 0.5 s fade toward 0, and it destroys the clone
    /// once alpha is 0.1 or below.
    /// </summary>
    IEnumerator AwardDestroy(RectTransform go)
    {
        //停留1.2秒
        yield return new WaitForSeconds(1.2f);
        while (go.GetComponent<CanvasGroup>().alpha > 0.1f)
        {
            go.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
            yield return null;
        }
        Destroy(go.gameObject);
    }


    /// <summary>
    /// Picks which reward to preview and animate by checking fields in a fixed order: coin, then
    /// diamond, then tank. It returns the first one that isn't the exact string "0", so a level
    /// with both coins and diamonds is shown as coins. It indexes the gameData array directly, so a
    /// level past the array's end throws.
    /// </summary>
    string GetAwardType(string name, int level)
    {
        switch (name)
        {
            case "一共发射炮弹":
                // For example, a level with Award_Coin "0", Award_Diamond "20" and Award_TankID
                // "0" returns the gem label. The check is an exact string comparison, so a field
                // written as "00" or " 0" counts as a reward here.
                if (MyInfoData.gameData._AchievementShootShellCountConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementShootShellCountConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementShootShellCountConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            case "累积获得金币":
                if (MyInfoData.gameData._AchievementReciveCoinCountConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementReciveCoinCountConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementReciveCoinCountConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            case "击杀坦克总数":
                if (MyInfoData.gameData._AchievementKillCountConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementKillCountConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementKillCountConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            case "游戏局数":
                if (MyInfoData.gameData._AchievementGameCountConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementGameCountConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementGameCountConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            case "单局杀人数":
                if (MyInfoData.gameData._AchievementKillBestCountConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementKillBestCountConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementKillBestCountConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            case "连续登陆":
                if (MyInfoData.gameData._AchievementAccLoginDayConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementAccLoginDayConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementAccLoginDayConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            case "使用不同的皮肤游戏":
                if (MyInfoData.gameData._AchievementUsedSkinCountConfigure[level].Award_Coin != "0")
                {
                    return "金币";
                }
                else if (MyInfoData.gameData._AchievementUsedSkinCountConfigure[level].Award_Diamond != "0")
                {
                    return "宝石";
                }
                else if (MyInfoData.gameData._AchievementUsedSkinCountConfigure[level].Award_TankID != "0")
                {
                    return "坦克";
                }
                break;
            default:
                break;
        }


        // Reached for an unknown name or a level whose three fields are all "0". Init's and
        // ButtonOnclick's switches treat the empty result as "show or play nothing".
        return string.Empty;
    }


    /// <summary>
    /// Called once from Start. RemoveAllEvent later detaches these same handlers by method group,
    /// which works because the two delegates compare equal by target and method.
    /// </summary>
    void AddEvent()
    {
        closeBtn.onClick.AddListener(CloseClick);
        openBtn.onClick.AddListener(OpenClick);
        GCBtn.onClick.AddListener(GCBtnClick);
    }

    void OpenClick()
    {
        Show();
    }

    void CloseClick()
    {
        Hide();
    }

    /// <summary>
    /// Opening the leaderboard is left entirely to Leaderboard.instance.
    /// </summary>
    void GCBtnClick()
    {
        Leaderboard.instance.showLeaderboard();
    }

    /// <summary>
    /// Waits one frame, then polls every frame and logs an error on each poll until KTGameCenter
    /// reports the player authenticated. It then shows the leaderboard, calls ResetAchievements and
    /// ends. If authentication never happens, the loop never exits.
    /// </summary>
    IEnumerator WaitForAuthenticate()
    {
        yield return null;

        while (true)
        {
            Debug.LogError("连接中。。");
            if (KTGameCenter.SharedCenter().IsGameCenterAuthenticated())
            {
                KTGameCenter.SharedCenter().ShowLeaderboard(null);
                KTGameCenter.SharedCenter().ResetAchievements();
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Clears every claim button and detaches the three panel buttons. AddEvent is not called again
    /// anywhere in this class, so after this the panel buttons stay inert.
    /// </summary>
    public void RemoveAllEvent()
    {
        for (int i = 0; i < AchievementItems.Count; i++)
        {
            AchievementItems[i].reciveButton.onClick.RemoveAllListeners();
        }

        closeBtn.onClick.RemoveListener(CloseClick);
        openBtn.onClick.RemoveListener(OpenClick);
        GCBtn.onClick.RemoveListener(GCBtnClick);
    }

    /// <summary>
    /// Runs when the panel is destroyed. Stopping the coroutines also cancels any pending
    /// AwardDestroy, so any flying clone still alive is no longer removed by it.
    /// </summary>
    void OnDestroy()
    {
        RemoveAllEvent();
        StopAllCoroutines();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
        }
    }
}
