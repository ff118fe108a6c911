/*
 * Holds the player's saved state: gems, coins, owned tanks, selected tank, name, skill levels,
 * item settings, mode unlocks, volume, handedness and language. Most changes are written through
 * ES2.Save as they happen, while the rating values go to PlayerPrefs. The first access to Instance
 * creates a GameObject that survives scene loads, adds this component and runs Init, which loads
 * each value or falls back to a default. Changes reach other code in two ways: through UniRx
 * ReactiveProperty values that callers subscribe to, and through static UnityEvents fired by the
 * property setters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UniRx;

public class GlobalPersistanceData : MonoBehaviour
{

    //主单例
    private static GlobalPersistanceData _instance;

    /// <summary>
    /// Built on first use. _instance is assigned before Init runs, so when Init reads Instance it
    /// gets this object instead of building a second one.
    /// </summary>
    public static GlobalPersistanceData Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("GlobalPersistanceData");
                // Kept across scene loads, so Init runs once and the static properties keep their
                // subscribers.
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<GlobalPersistanceData>();
                _instance.Init();
            }
            return _instance;
        }
    }
    public enum GameMode
    {
        Endless,
        MidLevel,
        HighLevel
    }

    /// <summary>
    /// This value is not saved, so every launch starts in Endless until a caller sets it. GA_Ctrl
    /// reads it to name death and skill events.
    /// </summary>
    public static GameMode CurrentGameMode = GameMode.Endless;

    //使用各个商品次数存储类，包括使用坦克次数
    private string _healthPropsModle;
    /// <summary>
    /// The five item settings below share one pattern. The setter stores the string, saves it under
    /// a key equal to the property name and fires its static event with the new value. Init assigns
    /// them through these setters, so loading also saves the value again and fires the event once.
    /// </summary>
    public string healthPropsModle
    {
        get { return _healthPropsModle; }
        set
        {
            _healthPropsModle = value;
            ES2.Save(_healthPropsModle, "healthPropsModle");
            healthPropsModleEvent.Invoke(_healthPropsModle);
        }
    }

    private string _grassPropsModle;
    public string grassPropsModle
    {
        get { return _grassPropsModle; }
        set
        {
            _grassPropsModle = value;
            ES2.Save(_grassPropsModle, "grassPropsModle");
            grassPropsModleEvent.Invoke(_grassPropsModle);
        }
    }

    private string _bramblesPropsModle;
    public string bramblesPropsModle
    {
        get { return _bramblesPropsModle; }
        set
        {
            _bramblesPropsModle = value;
            ES2.Save(_bramblesPropsModle, "bramblesPropsModle");
            bramblesPropsModleEvent.Invoke(_bramblesPropsModle);
        }
    }

    private string _minePropsModle;
    public string minePropsModle
    {
        get { return _minePropsModle; }
        set
        {
            _minePropsModle = value;
            ES2.Save(_minePropsModle, "minePropsModle");
            minePropsModleEvent.Invoke(_minePropsModle);
        }
    }

    private string _MoreAttackPropsModle;
    public string MoreAttackPropsModle
    {
        get { return _MoreAttackPropsModle; }
        set
        {
            _MoreAttackPropsModle = value;
            ES2.Save(_MoreAttackPropsModle, "MoreAttackPropsModle");
            moreAttackPropsModleEvent.Invoke(_MoreAttackPropsModle);
        }
    }


    /// <summary>
    /// The two mode unlocks follow the same pattern as the item settings, using bools that default
    /// to false.
    /// </summary>
    private bool _MidModleUnLock;
    public bool MidModleUnLock
    {
        get { return _MidModleUnLock; }
        set
        {
            _MidModleUnLock = value;
            ES2.Save(_MidModleUnLock, "MidModleUnLock");
            MidModleUnLockEvent.Invoke(_MidModleUnLock);
        }
    }
    private bool _HightModleUnLock;
    public bool HightModleUnLock
    {
        get { return _HightModleUnLock; }
        set
        {
            _HightModleUnLock = value;
            ES2.Save(_HightModleUnLock, "HightModleUnLock");
            HightModleUnLockEvent.Invoke(_HightModleUnLock);
        }
    }

    /// <summary>
    /// Defaults to 1 when nothing is saved. The setter passes the value through as given.
    /// </summary>
    private float _SFXVolume;
    public float SFXVolume
    {
        get
        {
            return _SFXVolume;
        }
        set
        {
            _SFXVolume = value;
            ES2.Save(_SFXVolume, "SFXVolume");
            SFXVolumeEvent.Invoke(_SFXVolume);
        }
    }


    private bool _UseLeftHanded;
    /// <summary>
    /// Unlike the other setters, this one saves but fires no event, so code that needs the value
    /// must read the property.
    /// </summary>
    public bool UseLeftHanded
    {
        get
        {
            return _UseLeftHanded;
        }
        set
        {
            _UseLeftHanded = value;
            ES2.Save(_UseLeftHanded, "UseLeftHanded");
        }
    }


    public class HealthPropsModleClass : UnityEvent<string>
    {

    }

    public class GrassPropsModleClass : UnityEvent<string>
    {

    }

    public class BramblesPropsModleClass : UnityEvent<string>
    {

    }

    public class MinePropsModleClass : UnityEvent<string>
    {

    }
    public class MoreAttackPropsModleClass : UnityEvent<string>
    {

    }

    public class MidModleUnLockClass : UnityEvent<bool>
    {

    }

    public class HightModleUnLockClass : UnityEvent<bool>
    {

    }

    public class SFXVolumeEventClass : UnityEvent<float>
    {

    }

    /// <summary>
    /// These events are static, so subscribers can attach before Instance exists. They then receive
    /// the values Init loads, because Init assigns them through the setters.
    /// </summary>
    public static HealthPropsModleClass healthPropsModleEvent = new HealthPropsModleClass();
    public static GrassPropsModleClass grassPropsModleEvent = new GrassPropsModleClass();
    public static BramblesPropsModleClass bramblesPropsModleEvent = new BramblesPropsModleClass();
    public static MinePropsModleClass minePropsModleEvent = new MinePropsModleClass();
    public static MoreAttackPropsModleClass moreAttackPropsModleEvent = new MoreAttackPropsModleClass();
    public static MidModleUnLockClass MidModleUnLockEvent = new MidModleUnLockClass();
    public static HightModleUnLockClass HightModleUnLockEvent = new HightModleUnLockClass();
    public static SFXVolumeEventClass SFXVolumeEvent = new SFXVolumeEventClass();

    /// <summary>
    /// Stored in PlayerPrefs, not ES2. A missing key reads as false, and only a stored 1 reads as
    /// true.
    /// </summary>
    public static bool IsRate
    {
        get
        {
            return PlayerPrefs.HasKey("IsRate") && PlayerPrefs.GetInt("IsRate") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("IsRate", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }


    /// <summary>
    /// Stored as a string because PlayerPrefs has no long type. It is read back with long.Parse, so
    /// a missing key gives 0 and a stored string that is not a number throws FormatException.
    /// </summary>
    public static long LastShowRateTime
    {
        get
        {
            if (PlayerPrefs.HasKey("LastShowRateTime"))
                return long.Parse(PlayerPrefs.GetString("LastShowRateTime"));
            else
                return 0;
        }
        set
        {
            PlayerPrefs.SetString("LastShowRateTime", value.ToString());
            PlayerPrefs.Save();
        }
    }




    //玩家昵称
    public static ReactiveProperty<string> MyName { get; private set; }
    /// <summary>
    /// MyName is created in Init, so Instance must have been accessed before this is called. The
    /// new value reaches subscribers before it is saved.
    /// </summary>
    public static void SetMyName(string name)
    {
        MyName.Value = name;

        ES2.Save(MyName.Value, "MyName");
    }


    //选用的坦克ID
    public static ReactiveProperty<int> MyCurrentTankID { get; private set; }
    /// <summary>
    /// Saved under "SelectedTank", the key Init reads, not under the property's name. The id is not
    /// checked against AllTanks.
    /// </summary>
    public static void SetMyCurrentTankID(int id)
    {
        Debug.Log("选用坦克 " + id);
        MyCurrentTankID.Value = id;

        ES2.Save(MyCurrentTankID.Value, "SelectedTank");
    }

    //拥有的坦克皮肤列表
    public Dictionary<int, TankCommodity> AllTanks { get; private set; }
    /// <summary>
    /// Sends the GA_Ctrl event, marks the tank owned, then saves the owned flag of every tank as
    /// one id-to-bool dictionary under "AllTanks", the shape Init reads back. An id missing from
    /// AllTanks throws KeyNotFoundException at the indexer, after the event has already been sent.
    /// </summary>
    public static void UnlockTank(int id)
    {
        GA_Ctrl.unlocktank(id, true);
        Instance.AllTanks[id].Owned.Value = true;
        Dictionary<int, bool> save = new Dictionary<int, bool>();
        foreach (var item in Instance.AllTanks)
        {
            save.Add(item.Key, item.Value.Owned.Value);
        }
        ES2.Save(save, "AllTanks");
    }
    /// <summary>
    /// Throws KeyNotFoundException for any id that is not in AllTanks.
    /// </summary>
    public static TankCommodity GetTankCommodity(int id)
    {
        return Instance.AllTanks[id];
    }

    /// <summary>
    /// Pairs a tank id with a reactive owned flag, so subscribers see the change when UnlockTank
    /// sets it.
    /// </summary>
    public class TankCommodity
    {

        public int ID; //坦克ID
        public ReactiveProperty<bool> Owned { get; private set; }//拥有的坦克皮肤列表

        public TankCommodity(int id, bool owned)
        {
            this.ID = id;
            this.Owned = new ReactiveProperty<bool>(owned);
        }

    }

    //_宝石
    public ReactiveProperty<int> MyGem { get; private set; }

    /// <summary>
    /// Adds the count and saves the new total, so 35 gems plus 20 saves 55 under "MyGem".
    /// </summary>
    public static void AddGem(int addCount)
    {
        Instance.MyGem.Value += addCount;
        ES2.Save(Instance.MyGem.Value, "MyGem");
    }

    /// <summary>
    /// Spends only when the balance covers the cost. With 50 gems and a cost of 50, it leaves 0 and
    /// returns true; with 40 gems, it leaves 40, logs an error and returns false.
    /// </summary>
    public static bool CostGem(int CostCount)
    {
        if (Instance.MyGem.Value >= CostCount)
        {
            Instance.MyGem.Value -= CostCount;
            ES2.Save(Instance.MyGem.Value, "MyGem");
            return true;
        }
        else
        {
            Debug.LogError("当前宝石不够");
            return false;
        }
    }

    public static int GetGemCount()
    {
        return Instance.MyGem.Value;
    }


    //_金币
    public ReactiveProperty<int> MyCoin { get; private set; }

    /// <summary>
    /// The coin methods mirror the gem methods and save under "MyCoin".
    /// </summary>
    public static void AddCoin(int addCount)
    {
        Instance.MyCoin.Value += addCount;
        ES2.Save(Instance.MyCoin.Value, "MyCoin");

    }
    public static bool CostCoin(int CostCount)
    {
        if (Instance.MyCoin.Value >= CostCount)
        {
            Instance.MyCoin.Value -= CostCount;
            ES2.Save(Instance.MyCoin.Value, "MyCoin");
            return true;
        }
        else
        {
            Debug.LogError("当前金币不够");
            return false;
        }
    }
    public static int GetCoinCount()
    {
        return Instance.MyCoin.Value;
    }

    public enum Language
    {
        CNSimple,
        CNTrad,
        English,
        Japanese,
        German,
        Swedish,
        Korean,
        Danish,
        Thai
    }

    //_当前语言
    private static Language _CurrentLanguage = Language.CNSimple;

    /// <summary>
    /// Fired by SetCurrentLanguage, and once by Init after the starting language is settled.
    /// </summary>
    public static CurrentLanguageChange CurrentLanguageChangeEvent = new CurrentLanguageChange();

    /// <summary>
    /// Private, so outside code can change the language only through SetCurrentLanguage, which also
    /// saves the value and fires the event.
    /// </summary>
    private static Language CurrentLanguage
    {
        get { return _CurrentLanguage; }
        set { _CurrentLanguage = value; }
    }

    /// <summary>
    /// The player's choice: saved under "Language", which Init reads back at the next start.
    /// </summary>
    public static void SetCurrentLanguage(Language lang)
    {
        CurrentLanguage = lang;
        ES2.Save(CurrentLanguage, "Language");
        CurrentLanguageChangeEvent.Invoke(CurrentLanguage);
    }

    public static Language GetCurrentLanguage()
    {
        return CurrentLanguage;
    }

    public class CurrentLanguageChange : UnityEvent<Language>
    {

    }

    /// <summary>
    /// Each skill's level is kept under a key equal to its name, such as "Shield", and starts at 1
    /// when nothing is saved.
    /// </summary>
    public class SkillData
    {
        public string SkillName;
        public SkillTypeEnum SkillType;
        public SkillData(string skillName, SkillTypeEnum _skillType)
        {
            SkillType = _skillType;
            int value = 0;
            if (ES2.Exists(skillName))
            {
                value = ES2.Load<int>(skillName);
            }
            else
            {
                value = 1;
            }
            SkillName = skillName;
            SkillLevel = new ReactiveProperty<int>(value);
        }

        public ReactiveProperty<int> SkillLevel { get; private set; }

        /// <summary>
        /// Raises the level by one and saves it until the level reaches 10. At 10 it logs an error
        /// and leaves the level unchanged, so 9 becomes 10 and a further call does nothing.
        /// </summary>
        public void UpGradeLevel()
        {
            if (SkillLevel.Value == 10)
            {
                Debug.LogError("技能不可以超过10级");
                return;
            }
            SkillLevel.Value += 1;
            ES2.Save(SkillLevel.Value, SkillName);
        }

    }

    /// <summary>
    /// Init fills this with four skills, so GetSkillLevel throws KeyNotFoundException for any other
    /// SkillTypeEnum value.
    /// </summary>
    public Dictionary<SkillTypeEnum, SkillData> SkillDataDict = new Dictionary<SkillTypeEnum, SkillData>();


    public static int GetSkillLevel(SkillTypeEnum skilltype)
    {
        return Instance.SkillDataDict[skilltype].SkillLevel.Value;
    }



    /// <summary>
    /// Runs once, from the Instance getter. Each value is loaded when its key exists and given a
    /// default otherwise. The ReactiveProperty objects are created here, so any code that
    /// subscribes to them must run after this.
    /// </summary>
    private void Init()
    {
        //语言设置
        // A language chosen through SetCurrentLanguage is read back. Without one, the system's
        // language is used and not saved, so the texts follow the system at each start.
        if (ES2.Exists("Language"))
        {
            CurrentLanguage = ES2.Load<Language>("Language");
        }
        else
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
                CurrentLanguage = Language.CNSimple;

                break;
            case SystemLanguage.ChineseSimplified:
                CurrentLanguage = Language.CNSimple;

                break;
            case SystemLanguage.ChineseTraditional:
                CurrentLanguage = Language.CNTrad;

                break;
            case SystemLanguage.German:
                CurrentLanguage = Language.German;

                break;
            case SystemLanguage.English:
                CurrentLanguage = Language.English;

                break;
            case SystemLanguage.Japanese:
                CurrentLanguage = Language.Japanese;

                break;
            case SystemLanguage.Korean:
                CurrentLanguage = Language.Korean;

                break;
            case SystemLanguage.Swedish:
                CurrentLanguage = Language.Swedish;

                break;
            case SystemLanguage.Danish:
                CurrentLanguage = Language.Danish;

                break;
            case SystemLanguage.Thai:
                CurrentLanguage = Language.Thai;
                break;
            default:
                CurrentLanguage = Language.English;

                break;
        }
        // Fired whether the language was loaded or taken from the system, so listeners that
        // attached early receive the starting language.
        CurrentLanguageChangeEvent.Invoke(CurrentLanguage);

        // Each SkillData reads its own saved level in its constructor.
        SkillDataDict.Add(SkillTypeEnum.Charge, new SkillData("Charge", SkillTypeEnum.Charge));
        SkillDataDict.Add(SkillTypeEnum.Shield, new SkillData("Shield", SkillTypeEnum.Shield));
        SkillDataDict.Add(SkillTypeEnum.SpeedUp, new SkillData("SpeedUp", SkillTypeEnum.SpeedUp));
        SkillDataDict.Add(SkillTypeEnum.xuliFire, new SkillData("xuliFire", SkillTypeEnum.xuliFire));

        //装入昵称
        string myName = "Tankr";
        if (ES2.Exists("MyName"))
        {
            myName = ES2.Load<string>("MyName");
        }
        // The default name "Tankr" is kept in memory only; it is first saved when SetMyName is
        // called.
        MyName = new ReactiveProperty<string>(myName);

        //装入宝石,金币
        int gemCount = 0;
        if (ES2.Exists("MyGem"))
        {
            gemCount = ES2.Load<int>("MyGem");
        }
        else
        {
            gemCount = 0;
        }
        MyGem = new ReactiveProperty<int>(gemCount);

        int coinCount = 0;
        if (ES2.Exists("MyCoin"))
        {
            coinCount = ES2.Load<int>("MyCoin");
        }
        else
        {
            coinCount = 0;
        }
        MyCoin = new ReactiveProperty<int>(coinCount);


        //装入选择坦克
        int selectedTankID = 0;
        if (ES2.Exists("SelectedTank"))
        {
            selectedTankID = ES2.Load<int>("SelectedTank");
        }
        else
        {
            // 1005 is the only tank owned in the default list below, so a new player starts with
            // an owned tank selected.
            selectedTankID = 1005;
        }
        MyCurrentTankID = new ReactiveProperty<int>(selectedTankID);

        //装入坦克皮肤可使用情况
        if (ES2.Exists("AllTanks"))
        {
            // Only the ids in the saved dictionary are created; the default list below is not
            // merged in.
            Dictionary<int, bool> save = new Dictionary<int, bool>();
            save = ES2.LoadDictionary<int, bool>("AllTanks");
            Instance.AllTanks = new Dictionary<int, TankCommodity>();
            foreach (var item in save)
            {
                Instance.AllTanks.Add(item.Key, new TankCommodity(item.Key, item.Value));
            }
        }
        else
        {
            // The default catalogue holds 28 tanks in four series of seven (1001–1007, 2001–2007,
            // 3001–3007 and 4001–4007), with only 1005 owned. It is not saved here; the first
            // UnlockTank call writes it.
            var list = new List<TankCommodity>();

            list.Add(new TankCommodity(1001, false));
            list.Add(new TankCommodity(1002, false));
            list.Add(new TankCommodity(1003, false));
            list.Add(new TankCommodity(1004, false));
            list.Add(new TankCommodity(1005, true));
            list.Add(new TankCommodity(1006, false));
            list.Add(new TankCommodity(1007, false));

            list.Add(new TankCommodity(2001, false));
            list.Add(new TankCommodity(2002, false));
            list.Add(new TankCommodity(2003, false));
            list.Add(new TankCommodity(2004, false));
            list.Add(new TankCommodity(2005, false));
            list.Add(new TankCommodity(2006, false));
            list.Add(new TankCommodity(2007, false));

            list.Add(new TankCommodity(3001, false));
            list.Add(new TankCommodity(3002, false));
            list.Add(new TankCommodity(3003, false));
            list.Add(new TankCommodity(3004, false));
            list.Add(new TankCommodity(3005, false));
            list.Add(new TankCommodity(3006, false));
            list.Add(new TankCommodity(3007, false));

            list.Add(new TankCommodity(4001, false));
            list.Add(new TankCommodity(4002, false));
            list.Add(new TankCommodity(4003, false));
            list.Add(new TankCommodity(4004, false));
            list.Add(new TankCommodity(4005, false));
            list.Add(new TankCommodity(4006, false));
            list.Add(new TankCommodity(4007, false));


            AllTanks = new Dictionary<int, TankCommodity>();

            foreach (var item in list)
            {
                AllTanks.Add(item.ID, item);
            }



        }

        //使用各个商品次数存储类，包括使用坦克次数
        //血包读档
        if (ES2.Exists("healthPropsModle"))
        {
            // Assigned through the setters, so each loaded or default value is saved again and
            // fires its event. "num1" is the default for all five items.
            healthPropsModle = ES2.Load<string>("healthPropsModle");
        }
        else
        {
            healthPropsModle = "num1";
        }

        //草丛
        if (ES2.Exists("grassPropsModle"))
        {
            grassPropsModle = ES2.Load<string>("grassPropsModle");
        }
        else
        {
            grassPropsModle = "num1";
        }

        //荆棘
        if (ES2.Exists("bramblesPropsModle"))
        {
            bramblesPropsModle = ES2.Load<string>("bramblesPropsModle");
        }
        else
        {
            bramblesPropsModle = "num1";
        }

        //地雷
        if (ES2.Exists("minePropsModle"))
        {
            minePropsModle = ES2.Load<string>("minePropsModle");
        }
        else
        {
            minePropsModle = "num1";
        }

        //更多子弹
        if (ES2.Exists("MoreAttackPropsModle"))
        {
            MoreAttackPropsModle = ES2.Load<string>("MoreAttackPropsModle");
        }
        else
        {
            MoreAttackPropsModle = "num1";
        }

        //模式解锁
        if (ES2.Exists("MidModleUnLock"))
        {
            MidModleUnLock = ES2.Load<bool>("MidModleUnLock");
        }
        else
        {
            MidModleUnLock = false;
        }
        if (ES2.Exists("HightModleUnLock"))
        {
            HightModleUnLock = ES2.Load<bool>("HightModleUnLock");
        }
        else
        {
            HightModleUnLock = false;
        }


        //音量
        if (ES2.Exists("SFXVolume"))
        {
            SFXVolume = ES2.Load<float>("SFXVolume");
        }
        else
        {
            SFXVolume = 1f;
        }

        //摇杆是否左手
        if (ES2.Exists("UseLeftHanded"))
        {
            UseLeftHanded = ES2.Load<bool>("UseLeftHanded");
        }
        else
        {
            UseLeftHanded = false;
        }

        //记录主页面次数
        if (ES2.Exists("JoinHomeScreentime"))
        {

        }
        else
        {
            // The key is missing only on the first start, so this branch runs once per save and
            // then marks the key with 1.
            GA_Ctrl.JoinHomeScreentime();
            ES2.Save(1, "JoinHomeScreentime");
        }
    }

    private void Update()
    {

    }

    void ClearAll()
    {
        ES2.Delete("Language");
        ES2.Delete("MyName");
        ES2.Delete("MyGem");
        ES2.Delete("MyCoin");
        ES2.Delete("SelectedTank");
        ES2.Delete("AllTanks");
        ES2.Delete("SFXVolume");
        ES2.Delete("MidModleUnLock");
        ES2.Delete("HightModleUnLock");
        ES2.Delete("UseLeftHanded");
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Appears in the component's context menu in the Unity inspector. It deletes only the three
    /// saved keys; the values already loaded stay in memory until the next start runs Init again.
    /// </summary>
    [ContextMenu("删掉")]
    public void clearModle()
    {
        ES2.Delete("MidModleUnLock");
        ES2.Delete("HightModleUnLock");
        ES2.Delete("MyCoin");
    }




}
