/*
 * Builds the opening state of a tank match in the Entitas game context. Awake spawns the listed
 * prefabs, then Start initialises the game controller, loads lock, reload and AI settings for the
 * chosen mode, and creates the next-map and camera entities. A coroutine then creates the player's
 * tank and, a few frames later, the AI tanks that each AI configuration group asks for.
 * setEntityComponent fills every tank entity from the loaded settings, so Config must run before
 * any tank is created. The index and aiCount fields are shared by all AI tanks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class TankInitCtrl : MonoBehaviour
{
    /// <summary>
    /// Prefabs instantiated once each in Awake, before any Start runs.
    /// </summary>
    public GameObject[] initGames;

    /// <summary>
    /// Key passed to both the lock-CD lookup and the reload lookup in Config.
    /// </summary>
    public int num;

    private LockCDConfigure lockCDconfig;

    private ReLoadConfigure bagCountCD;

    private AIConfigure aiConfig;

    /// <summary>
    /// Position handed to each AI tank's AIConfigure. It starts at 1 and grows by one per AI tank,
    /// so the first AI gets 1 and the fifth gets 5.
    /// </summary>
    private int index = 1;

    private NameConfigure nameComfig;

    private Contexts Ctx;

    void Awake()
    {
        for (int i = 0; i < initGames.Length; i++)
        {
            Instantiate(initGames[i]);
        }
    }
    /// <summary>
    /// Order matters here. Config must fill lockCDconfig, bagCountCD and aiConfig before init
    /// starts the coroutine that reads them while building tanks.
    /// </summary>
    void Start()
    {
        GameCtrl.init();

        Config();

        init();

        // TestCtrl is initialised only when no instance exists yet.
        if (TestCtrl.instance == null)
        {
            TestCtrl.init();
        }
    }

    /// <summary>
    /// Chooses which AI configuration key Config loads.
    /// </summary>
    public GlobalPersistanceData.GameMode gameModle;

    public TankInfo[] tanks;

    void Update()
    {
    }


    [ContextMenu("init")]
    void init()
    {
        // Uses the shared Contexts instance, so any system working on the same context sees the
        // entities created here.
        Ctx = Contexts.sharedInstance;

        // The coroutine runs on later frames. The next-map and camera entities below are created
        // first, in this same call.
        StartCoroutine(waitInitAi());

        //生成下一关

        GameEntity nextMap = Ctx.game.CreateEntity();
        nextMap.isNextMap = true;
        // Range(1, 1000) returns 1..999, so the map number
        // is 1..3 (for example 500 % 3 + 1 = 3).
        int mapNum = UnityEngine.Random.Range(1, 1000) % 3 + 1;
        nextMap.AddNum(mapNum);

        //相机
        GameEntity camera = Ctx.game.CreateEntity();
        camera.isCamera = true;
        // The camera starts at the configured minimum distance. float.Parse throws if minValue is
        // not a number.
        camera.ReplaceCameraDistance(float.Parse(MyInfoData.getCameraConfigure().minValue));
        camera.ReplaceCameraPositionChangeValue(0);
    }

    void Config()
    {
        lockCDconfig = MyInfoData.getLockCDConfigure(num);
        bagCountCD = MyInfoData.getReLoadConfigure(num);
        string desc = string.Empty;
        // MidLevel and HighLevel get "config2" and "config3". Endless and every mode not listed
        // fall back to "config1".
        if (gameModle == GlobalPersistanceData.GameMode.Endless)
        {
            desc = "config1";
        }
        else if (gameModle == GlobalPersistanceData.GameMode.MidLevel)
        {
            desc = "config2";
        }
        else if (gameModle == GlobalPersistanceData.GameMode.HighLevel)
        {
            desc = "config3";
        }
        else
        {
            desc = "config1";
        }
        aiConfig = MyInfoData.getAIConfigure(desc);
    }
    /// <summary>
    /// Waits two frames, creates the player's tank at (0, 0, 20), then waits four more frames
    /// before spawning the AI tanks.
    /// </summary>
    IEnumerator waitInitAi()
    {
        yield return null;
        yield return null;
        //生成自己
        GameEntity tank = Ctx.game.CreateEntity();

        // The prefab name comes from the current tank ID divided by 1000. For an integer ID such
        // as 2003 that gives 2 and the name "tank2".
        string tankname = "tank" + GlobalPersistanceData.MyCurrentTankID.Value / 1000;
        // The player tank uses MyInfoData.ID as its entity id and has no AI level.
        setEntityComponent(tank, MyInfoData.ID, tankname, new Vector3(0, 0, 20), false, string.Empty);

        yield return null;
        yield return null;
        yield return null;
        yield return null;
        initAi();
    }
    /// <summary>
    /// Total number of AI tanks across all fifteen groups. It is computed once in initAi and passed
    /// to every AI tank's AIConfigure.
    /// </summary>
    int aiCount;
    void initAi()
    {
        // Each count is parsed from a config string. A non-numeric value makes int.Parse throw,
        // and then no AI tanks are created.
        aiCount = int.Parse(aiConfig.AI_1) + int.Parse(aiConfig.AI_2) + int.Parse(aiConfig.AI_3) + int.Parse(aiConfig.AI_4) + int.Parse(aiConfig.AI_5) + int.Parse(aiConfig.AI_6) + int.Parse(aiConfig.AI_7) + int.Parse(aiConfig.AI_8) + int.Parse(aiConfig.AI_9) + int.Parse(aiConfig.AI_10) + int.Parse(aiConfig.AI_11) + int.Parse(aiConfig.AI_12) + int.Parse(aiConfig.AI_13) + int.Parse(aiConfig.AI_14) + int.Parse(aiConfig.AI_15);
        // Group n gives its tanks the ids n*100 + i, so the third AI_2 tank gets 202. Ids stay
        // distinct between groups only while every group count is under 100. Each group takes its
        // prefab from the AI info with the same key, and the loop bound is re-parsed on every
        // pass.
        for (int i = 0; i < int.Parse(aiConfig.AI_1); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 100 + i, MyInfoData.getAIInfoConfigure("AI_1").tankPrefab, RangomPosition.getRandomPosition(80, 80, 2.5f, 5f), true, "AI_1");
            //生成AI数据
        }

        for (int i = 0; i < int.Parse(aiConfig.AI_2); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 200 + i, MyInfoData.getAIInfoConfigure("AI_2").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_2");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_3); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 300 + i, MyInfoData.getAIInfoConfigure("AI_3").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_3");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_4); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 400 + i, MyInfoData.getAIInfoConfigure("AI_4").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_4");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_5); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 500 + i, MyInfoData.getAIInfoConfigure("AI_5").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_5");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_6); i++)
        {

            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 600 + i, MyInfoData.getAIInfoConfigure("AI_6").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_6");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_7); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 700 + i, MyInfoData.getAIInfoConfigure("AI_7").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_7");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_8); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 800 + i, MyInfoData.getAIInfoConfigure("AI_8").tankPrefab, RangomPosition.getRandomPosition(80, 80, 2.5f, 5f), true, "AI_8");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_9); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 900 + i, MyInfoData.getAIInfoConfigure("AI_9").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_9");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_10); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 1000 + i, MyInfoData.getAIInfoConfigure("AI_10").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_10");
            //生成AI数据
        }

        for (int i = 0; i < int.Parse(aiConfig.AI_11); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 1100 + i, MyInfoData.getAIInfoConfigure("AI_11").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_11");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_12); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 1200 + i, MyInfoData.getAIInfoConfigure("AI_12").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_12");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_13); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();
            setEntityComponent(game, 1300 + i, MyInfoData.getAIInfoConfigure("AI_13").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_13");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_14); i++)
        {

            GameEntity game = Ctx.game.CreateEntity();

            setEntityComponent(game, 1400 + i, MyInfoData.getAIInfoConfigure("AI_14").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_14");
            //生成AI数据
        }
        for (int i = 0; i < int.Parse(aiConfig.AI_15); i++)
        {
            GameEntity game = Ctx.game.CreateEntity();

            setEntityComponent(game, 1500 + i, MyInfoData.getAIInfoConfigure("AI_15").tankPrefab, RangomPosition.getRandomPosition(80f, 80f, 2.5f, 5f), true, "AI_15");
            //生成AI数据
        }
    }
    /// <summary>
    /// Adds the full component set for one tank to the given entity and creates a companion
    /// character entity. isAI chooses between two setups. An AI tank gets a random skin, behaviour
    /// settings, a target and a random name. The player's tank gets its stored skin and name.
    /// </summary>
    void setEntityComponent(GameEntity game, int id, string tankName, Vector3 position, bool isAI, string aiLevel)
    {
        //皮肤id
        if (isAI)
        {
            // Range(0, 1000) yields 0..999, so skinindex is 1..7. For example 999 % 7 + 1 = 6,
            // which gives "2006" for tank2.
            int skinindex = UnityEngine.Random.Range(0, 1000) % 7 + 1;
            string skinID = string.Empty;
            if (tankName == "tank1")
            {
                skinID = "100" + skinindex;
            }
            else if (tankName == "tank2")
            {
                skinID = "200" + skinindex;
            }
            else if (tankName == "tank3")
            {
                skinID = "300" + skinindex;
            }
            else if (tankName == "tank4")
            {
                skinID = "400" + skinindex;
            }
            // For any prefab other than tank1..tank4 the skin id stays empty.
            game.AddTankSkinID(skinID);
        }
        else
        {
            game.AddTankSkinID(GlobalPersistanceData.MyCurrentTankID.Value.ToString());
        }

        //基本属性
        game.AddID(id);
        // The configured value is scaled by FPSCtrl.FPS, so a value of 2 at 30 gives 60. The AI
        // timing values below are scaled the same way.
        game.AddInvincibleTime(float.Parse(MyInfoData.getInvincibleConfigure().time) * FPSCtrl.FPS);//无敌时间
        game.isInvincible = true;
        game.AddNoHealth(false);
        game.AddPrefab(tankName);
        game.isTank = true;

        game.AddRotation(Quaternion.identity);
        game.AddPosition(position);
        game.AddShellType(ShellTypeEnum.none);
        game.AddBagCountCD(float.Parse(bagCountCD.time));//射击子弹CD
        game.AddScale(Vector3.one);
        game.AddTankLockTimer(float.Parse(lockCDconfig.lockCD));//锁定时间

        game.AddSkillType(SkillTypeEnum.none);
        game.AddSkillPutDown(SkillPutDownType.None);
        game.AddFirePutDown(FirePutDownEnum.none);
        game.AddTankCanFire(true);

        // The next line reads game.health. No health component is added anywhere else in this
        // method, so it has to come from this call, and each tank then starts at full health.
        MyInfoData.addTankEntityBasicData(game, 0);//数据
        game.AddCurrentHealth(game.health.Health);
        game.AddCurrentHealthToFull(false);
        game.AddCurrentExp(0);
        game.ReplaceCurrentExp(0);
        game.AddScore(0);
        game.AddRender(true);

        game.AddInGrass(0);


        game.AddShell_DaoDanLevel(DaoDanLevel.level1);
        game.AddShell_PaoDanLevel(PaoDanLevel.level1);
        game.AddShell_SanDanLevel(SanDanLevel.level1);
        game.AddLockFire(false, Vector3.zero);

        game.AddOutputCount(0);
        if (isAI)
        {
            game.isAI = true;
            // Receives aiCount, this tank's index and the level key, then per-level values looked
            // up by that same key. Each of the three delay times is passed twice, scaled by
            // FPSCtrl.FPS, and followed by -1.
            game.AddAIConfigure(aiCount, index, aiLevel,
                                float.Parse(MyInfoData.getAIAreaConfigure(aiLevel).Radius),//广播范围
                                0,//广播时间
                                float.Parse(MyInfoData.getAIFollowAttackConfigure(aiLevel).time) * FPSCtrl.FPS,//追击时间
                                float.Parse(MyInfoData.getAIFindBlood(aiLevel).health),//血量少于
                                float.Parse(MyInfoData.getAIEscapeConfigure(aiLevel).distance),//安全距离
                                bool.Parse(MyInfoData.getAIInfoConfigure(aiLevel).findExp),//找经验
                                bool.Parse(MyInfoData.getAIInfoConfigure(aiLevel).useSkill),//技能
                                float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dLockTime) * FPSCtrl.FPS,
                                float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dLockTime) * FPSCtrl.FPS,
                                -1,
                                float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dEscapeTime) * FPSCtrl.FPS,
                                float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dEscapeTime) * FPSCtrl.FPS,
                                -1,
                                float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dFollowTime) * FPSCtrl.FPS,
                                float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dFollowTime) * FPSCtrl.FPS,
                                -1,
                                float.Parse(MyInfoData.getAIHurtConfigure(aiLevel).value));//伤害增加值
            //AI下标
            index++;

            //生成目标的点
            GameObject target = new GameObject();
            // The target object is named from the id, for example "101target", and starts at the
            // spawn position.
            target.name = id + "target";
            target.transform.position = position;
            game.AddAITarget(target.transform);
            //名字
            nameComfig = MyInfoData.getNameConfigure();
            game.AddName(nameComfig.RangeName);
        }
        else
        {
            // Falls back to "MyName" when no player name is stored.
            if (GlobalPersistanceData.MyName == null)
            {
                game.AddName("MyName");
            }
            else
            {
                game.AddName(GlobalPersistanceData.MyName.ToString());
            }
        }
        //生成角色组件（带组件）
        GameEntity character = Ctx.game.CreateEntity();
        character.ReplacePosition(position);
        character.AddID(id);
        character.isCharacter = true;
        if (isAI)
        {
            character.isAI = true;
        }
        game.AddCharacterMove(character);
    }
}
/// <summary>
/// Serializable so that entries of the tanks array can be edited and saved in the Inspector.
/// </summary>
[Serializable]
public class TankInfo
{
    public int ID;

    public float Health;

    public string tankName;

    public GameObjectTypeEnum type;

    public ShellTypeEnum shelltype;

    public Vector3 position;
}
