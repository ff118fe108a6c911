// The game's scenes built in code, one method per build index (what Unity's scene files would hold):
// 0 = main menu, 1/2/3 = the Endless, MidLevel and HighLevel arenas. Set EngineHost.SceneBuilder = Scenes.Build.
// Fields left null here get the host's placeholders; fields that hold prefabs get them from src/Resources.
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using QUARONEX;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index 0 builds the menu; any other index n becomes GameMode value n-1, so index 3 gives
    /// value 2.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0) MainMenu();
        else Arena((GlobalPersistanceData.GameMode)(index - 1));
    }

    static void MainMenu()
    {
        Add<FPSCtrl>("FPSCtrl");
        // Made at the root with no parent; the menu's buttons, lock overlays and tank pages sit
        // under it as m.
        MainMenuUICtrl menu = Ui<MainMenuUICtrl>("MainMenuUICtrl");
        Transform m = menu.transform;
        menu.LimitModeBTN = Btn("LimitModeBTN", m);
        menu.midModleBTN = Btn("midModleBTN", m);
        menu.hightModleBTN = Btn("hightModleBTN", m);
        menu.UnlockThisTankBTN = Btn("UnlockThisTankBTN", m);
        // Each label is a child of its button.
        menu.limitMedleBtnText = Txt("limitMedleBtnText", menu.LimitModeBTN.transform, "Endless");
        menu.midModleBtnText = Txt("midModleBtnText", menu.midModleBTN.transform, "Mid level");
        menu.hightModldBtnText = Txt("hightModldBtnText", menu.hightModleBTN.transform, "High level");
        menu.midLockTrans = Ui<RectTransform>("midLockTrans", m);
        menu.hightLockTrans = Ui<RectTransform>("hightLockTrans", m);
        // The icon and the kill count sit under each lock overlay.
        menu.midLockIconImg = Ui<Image>("midLockIconImg", menu.midLockTrans);
        menu.hightLockIconImg = Ui<Image>("hightLockIconImg", menu.hightLockTrans);
        menu.midKillNumText = Ui<Text>("midKillNumText", menu.midLockTrans);
        menu.hightKillNumText = Ui<Text>("hightKillNumText", menu.hightLockTrans);
        menu.unLock = Color.white;
        // Locked tint is opaque mid grey; unlocked is plain white.
        menu.Lock = new Color(0.5f, 0.5f, 0.5f, 1f);
        // One ToggleGroup for all 28 tank toggles on all four pages, so at most one tank is
        // selected at a time.
        ToggleGroup tanks = m.gameObject.AddComponent<ToggleGroup>();
        menu.TankCanvases = new CanvasGroup[4];
        for (int p = 0; p < 4; p++)
        {
            menu.TankCanvases[p] = Ui<CanvasGroup>("TankPage" + (p + 1), m);
            Transform list = Ui<RectTransform>("Tanks", menu.TankCanvases[p].transform);
            // Seven tanks per page: page p, slot i gives id (p+1)*1000+i and running number p*7+i,
            // e.g. p=1, i=3 gives id 2003 and n 10.
            for (int i = 1; i <= 7; i++) TankButton(list, (p + 1) * 1000 + i, p * 7 + i, tanks);
        }
        Ui<Hexagram>("Hexagram");

        // Panels with localised texts sit beside MainMenuUICtrl, not under it: each controller's Start inits its own TextViews.
        TokenNotEnoghUICtrl token = Panel<TokenNotEnoghUICtrl>("TokenNotEnoghUICtrl");
        // String2Ids holds text ids separated by spaces, here two of them.
        token.TokenNotEnoghText = Label("TokenNotEnoghText", token.transform, "42 41");
        BuyTokenUICtrl shop = Panel<BuyTokenUICtrl>("BuyTokenUICtrl");
        // Five buttons each, GemBTN1 to 5 and CoinBTN1 to 5; BuyTokenUICtrl pairs them by index
        // with its five pack ids.
        shop.GemBTNs = Enumerable.Range(1, 5).Select(i => Btn("GemBTN" + i, shop.transform)).ToArray();
        shop.CoinBTNs = Enumerable.Range(1, 5).Select(i => Btn("CoinBTN" + i, shop.transform)).ToArray();
        Panel<GetNewTankUICtrl>("GetNewTankUICtrl");

        SettingsCtrl settings = Panel<SettingsCtrl>("SettingsCtrl");
        // The open buttons sit under the menu, not in the hidden panels, whose CanvasGroup would
        // otherwise make them invisible and unclickable.
        settings.OpenBTN = Btn("OpenBTN", m);
        settings.leftHandedCG = Ui<CanvasGroup>("leftHandedCG", settings.transform);
        settings.UnleftHandedCG = Ui<CanvasGroup>("UnleftHandedCG", settings.transform);

        SkillUpgradeUICtrl skills = Panel<SkillUpgradeUICtrl>("SkillUpgradeUICtrl");
        Transform s = skills.transform;
        // A group of its own, so the four skill tabs switch among themselves without touching the
        // tank selection.
        ToggleGroup skillGroup = s.gameObject.AddComponent<ToggleGroup>();
        skills.OpenSkillUpgradeUIBTN = Btn("OpenSkillUpgradeUIBTN", m);
        skills.redImg = Ui<Image>("redImg", skills.OpenSkillUpgradeUIBTN.transform);
        skills.JiaSuBTN = Tog("JiaSuBTN", s, skillGroup);
        skills.HuDunBTN = Tog("HuDunBTN", s, skillGroup);
        skills.ChongFengBTN = Tog("ChongFengBTN", s, skillGroup);
        skills.XvLiBTN = Tog("XvLiBTN", s, skillGroup);
        // Only the first group starts visible at alpha 1; the other three start at alpha 0.
        skills.JiaSuGRP = Group("JiaSuGRP", s, 1);
        skills.HuDunGRP = Group("HuDunGRP", s, 0);
        skills.ChongFengGRP = Group("ChongFengGRP", s, 0);
        skills.XvLiGRP = Group("XvLiGRP", s, 0);
        // Each skill gets a block of ten ids: 101 to 110, 111 to 120, 121 to 130, 131 to 140.
        skills.JiaSuDescribe = Label("JiaSuDescribe", skills.JiaSuGRP.transform, Ids(101));
        skills.HuDunDescribe = Label("HuDunDescribe", skills.HuDunGRP.transform, Ids(111));
        skills.ChongFengDescribe = Label("ChongFengDescribe", skills.ChongFengGRP.transform, Ids(121));
        skills.XvLiDescribe = Label("XvLiDescribe", skills.XvLiGRP.transform, Ids(131));

        AchievementCtrl achievements = Panel<AchievementCtrl>("AchievementCtrl");
        achievements.openBtn = Btn("openBtn", m);
        achievements.pointImage = Ui<Image>("pointImage", achievements.openBtn.transform);
        achievements.Content = Ui<RectTransform>("Content", achievements.transform);
        // The row prefab is loaded and its RectTransform stored; nothing is instantiated here.
        achievements.Prefab = Resources.Load<GameObject>("AchievementAward").GetComponent<RectTransform>();
        // 28 sprites named by tank id, in the order TankButton numbers them: i=0 loads 1001, i=6
        // 1007, i=7 2001, i=27 4007.
        achievements.TankIcon = Enumerable.Range(0, 28).Select(i => Resources.Load<Sprite>(((i / 7 + 1) * 1000 + i % 7 + 1).ToString())).ToList();
        // AchievementCtrl.ButtonOnclick reaches the rows by these indices.
        achievements.AchievementItems = new List<AchievementItemCtrl>();
        // Rows are added in the order of this list, each with a receive button and stars Star1 to
        // Star3.
        foreach (string key in new[] { "一共发射炮弹", "累积获得金币", "击杀坦克总数", "游戏局数", "单局杀人数", "连续登陆", "使用不同的皮肤游戏" })
        {
            AchievementItemCtrl row = Ui<AchievementItemCtrl>(key, achievements.Content);
            row.name = key;
            row.reciveButton = Btn("reciveButton", row.transform);
            row.StarsImages = Images("Star", 3, row.transform);
            achievements.AchievementItems.Add(row);
        }
        Add<Leaderboard>("Leaderboard");
        Add<GiftPackageCtrl>("GiftPackageCtrl");
        Add<LogicAccDayCtrl>("LogicAccDayCtrl");

        MusicCtrl music = Add<MusicCtrl>("MusicCtrl");
        // Both are prefabs loaded from Resources and handed over without being instantiated here.
        music.masterAudio = Resources.Load<GameObject>("MasterAudio");
        music.playListCtrl = Resources.Load<GameObject>("PlaylistController");
        // AdMgr keeps itself and its child, the settlement's native ad, alive across scene loads.
        NativeAd ad = Ui<NativeAd>("NativeAd", Add<AdMgr>("AdMgr").transform);
        // The wrap holds both ad layouts, online and local, under one object.
        Transform wrap = Ui<RectTransform>("NativeAdWrapGo", ad.transform);
        ad.NativeAdWrapGo = wrap.gameObject;
        ad.RestartBtn = Btn("RestartBtn", wrap);
        Transform online = Ui<RectTransform>("OnLineAdWrapGo", wrap);
        ad.OnLineAdWrapGo = online.gameObject;
        ad.AdTitle = Ui<Text>("AdTitle", online);
        ad.AdDesc = Ui<Text>("AdDesc", online);
        ad.AdAction = Ui<Text>("AdAction", online);
        ad.CoverImage = Ui<Image>("CoverImage", online);
        ad.IconImage = Ui<Image>("IconImage", online);
        ad.AdActionBtn = Btn("AdActionBtn", online);
        ad.LocalAdWrapGo = Ui<RectTransform>("LocalAdWrapGo", wrap).gameObject;
        ad.LocalAdBtn = Btn("LocalAdBtn", ad.LocalAdWrapGo.transform).gameObject;
        // Deactivating the wrap hides both layouts and the restart button with it.
        ad.NativeAdWrapGo.SetActive(false);
        Add<Purchaser>("Purchaser");
        Add<RemoteConfig>("RemoteConfig");
    }

    // Owned tank 1005 costs nothing; the others cycle through coin, gem and video prices that rise with n.
    static void TankButton(Transform parent, int id, int n, ToggleGroup group)
    {
        // The toggle and its TankCommodityBTN share one GameObject, named Tank plus the id, e.g.
        // Tank2003.
        TankCommodityBTN b = Tog("Tank" + id, parent, group).gameObject.AddComponent<TankCommodityBTN>();
        b.TankID = id;
        b.LockImage = Ui<Image>("LockImage", b.transform);
        // n % 3 + 1 gives 1, 2 or 3 in turn as n rises, cast to CostType; id 1005 alone is set to
        // none.
        b.costType = id == 1005 ? CostType.none : (CostType)(n % 3 + 1);
        // Price by type: Coin 200*n, Gem 10*n, WatchVideo 1, none 0; n=10 would cost 2000 coins or
        // 100 gems.
        b.CostValue = b.costType == CostType.Coin ? 200 * n : b.costType == CostType.Gem ? 10 * n : b.costType == CostType.WatchVideo ? 1 : 0;
    }

    static void Arena(GlobalPersistanceData.GameMode mode)
    {
        Add<FPSCtrl>("FPSCtrl");
        Add<SceneCtrl>("SceneCtrl");
        // The pool is named "p", the name the shell, effect and cleanup systems spawn from and
        // despawn to.
        Add<SpawnPool>("PoolManager").poolName = "p";
        GameObject ground = Go("Ground");
        // The layer is read from LayerCtrl.instance at build time.
        ground.layer = LayerCtrl.instance.SceneLayer;
        BoxCollider box = ground.AddComponent<BoxCollider>();
        // A 120 by 120 slab one unit thick; centre y -0.5 puts its top face at y 0.
        box.center = new Vector3(0, -0.5f, 0);
        box.size = new Vector3(120, 1, 120);

        // CameraCtrl moves the rig and shakes child 0, the main camera. The rig starts above the origin, looking
        // down at the ground; WorldDirection needs an orthographic camera.
        CameraCtrl rig = Add<CameraCtrl>("CameraCtrl");
        rig.transform.position = new Vector3(0, 25, 0);
        rig.transform.rotation = Quaternion.Euler(55, 0, 0);
        // The camera is the rig's first child, at the rig's position and angle.
        Add<Camera>("Main Camera", rig.transform).orthographic = true;

        CanvasGroup hud = Ui<CanvasGroup>("GameCanvas");
        hud.gameObject.AddComponent<GameCanvasGroupCtrl>();
        Transform h = hud.transform;
        // Named Move, the joystick that the player's stick command drives through
        // ETCInput.SetJoystick.
        Ui<ETCJoystick>("Move", h);
        Btn("SkillBTN", h).gameObject.AddComponent<SkillButtonCtrl>();
        Btn("PropBTN", h).gameObject.AddComponent<PropButtonCtrl>();
        TankUICtrl tankUI = Ui<TankUICtrl>("TankUICtrl", h);
        tankUI.TankUIPrefab = Resources.Load<GameObject>("TankUI");
        tankUI.TankNamePrefab = Resources.Load<GameObject>("TankName");
        BagCountUICtrl bag = Ui<BagCountUICtrl>("BagPanel", h);
        // One panel object serves as TankUICtrl's BagPanel and also carries BagCountUICtrl.
        tankUI.BagPanel = (RectTransform)bag.transform;
        // Ten images, Shell1 to Shell10, passed on as their GameObjects.
        bag.item = Images("Shell", 10, bag.transform).Select(i => i.gameObject).ToArray();

        // One upgrade chooser per hand setting, named UpSkillCtrlLEFT and UpSkillCtrlRIGHT.
        foreach (UpSkillCtrl.PhoneType phone in new[] { UpSkillCtrl.PhoneType.LEFT, UpSkillCtrl.PhoneType.RIGHT })
        {
            UpSkillCtrl up = Ui<UpSkillCtrl>("UpSkillCtrl" + phone, h);
            up.phoneType = phone;
            up.toggleGroup = Ui<ToggleGroup>("toggleGroup", up.transform);
            // The group gets a CanvasGroup at alpha 0 and is deactivated below, so the chooser
            // starts both transparent and inactive.
            up.toggleGroup.gameObject.AddComponent<CanvasGroup>().alpha = 0;
            up.toggles = Enumerable.Range(1, 4).Select(i => Tog("SkillToggle" + i, up.toggleGroup.transform, up.toggleGroup)).ToArray();
            foreach (Toggle t in up.toggles) t.gameObject.AddComponent<SkillToggleItem>();
            // The skill names MyInfoData.getRandomSkill offers, each with its name's text id (201 on).
            up.upSkillImage = Enum.GetNames(typeof(SkillType)).Select((n, i) => new UpSkillImageClass { skillName = n, upSkillImage = Resources.Load<Sprite>("UpSkill/" + n), id = (201 + i).ToString() }).ToArray();
            up.toggleGroup.gameObject.SetActive(false);
        }

        AchievementGameCtrl toast = Ui<AchievementGameCtrl>("AchievementGameCtrl", h);
        toast.iconSprits = new[] { "一共发射炮弹", "使用不同的皮肤游戏", "击杀坦克总数", "单局杀人数", "游戏局数", "积累金币", "连续登录" }.Select(k => Resources.Load<Sprite>(k)).ToList();
        // Three images, Start1 to Start3.
        toast.StartsImages = Images("Start", 3, toast.transform);

        Add<CFXListCtrl>("CFXListCtrl");
        Add<ManualLockCtrl>("ManualLockCtrl");
        Add<ChartCtrl>("ChartCtrl");
        TankInitCtrl init = Add<TankInitCtrl>("TankInitCtrl");
        // An empty list, one tank, and the mode derived from the build index.
        init.initGames = new GameObject[0];
        init.num = 1;
        init.gameModle = mode;
    }

    static GameObject Go(string name, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        // worldPositionStays false keeps the new object's local position, rotation and scale at
        // their defaults under the parent.
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    static T Ui<T>(string name, Transform parent = null) where T : Component
    {
        GameObject g = Go(name, parent);
        // Adding RectTransform first replaces the plain Transform, so every object made here takes
        // part in UI layout.
        g.AddComponent<RectTransform>();
        return g.AddComponent<T>();
    }

    static Text Txt(string name, Transform parent, string text)
    {
        Text t = Ui<Text>(name, parent);
        t.text = text;
        return t;
    }

    static Button Btn(string name, Transform parent)
    {
        // The Image is the button's graphic; each button also gets a UIAudio.
        Button b = Ui<Image>(name, parent).gameObject.AddComponent<Button>();
        b.gameObject.AddComponent<UIAudio>();
        return b;
    }

    static Toggle Tog(string name, Transform parent, ToggleGroup group)
    {
        Toggle t = Ui<Image>(name, parent).gameObject.AddComponent<Toggle>();
        // Same shape as Btn, with the toggle joined to the given group.
        t.group = group;
        t.gameObject.AddComponent<UIAudio>();
        return t;
    }

    static Image[] Images(string name, int count, Transform parent)
    {
        // Names count from 1: Images("Star", 3, …) gives Star1, Star2 and Star3.
        return Enumerable.Range(1, count).Select(i => Ui<Image>(name + i, parent)).ToArray();
    }

    // A hidden panel: its controller shows it through the CanvasGroup on the same object.
    static T Panel<T>(string name) where T : Component
    {
        // At the root; alpha 0 with interaction and raycasts off hides the panel and everything
        // under it until its controller changes the CanvasGroup.
        CanvasGroup g = Ui<CanvasGroup>(name);
        g.alpha = 0;
        g.interactable = false;
        g.blocksRaycasts = false;
        return g.gameObject.AddComponent<T>();
    }

    static GameObject Group(string name, Transform parent, float alpha)
    {
        // Only alpha is set, so a group at 0 is invisible, yet its children stay interactable.
        CanvasGroup g = Ui<CanvasGroup>(name, parent);
        g.alpha = alpha;
        return g.gameObject;
    }

    static TextView Label(string name, Transform parent, string ids)
    {
        TextView v = Ui<Text>(name, parent).gameObject.AddComponent<TextView>();
        v.String2Ids = ids;
        return v;
    }

    static string Ids(int first)
    {
        // Ten consecutive ids joined by spaces: Ids(131) gives "131 132 … 140".
        return string.Join(" ", Enumerable.Range(first, 10));
    }
}
