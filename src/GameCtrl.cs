/*
 * Drives the game's Entitas logic from one persistent object: init creates or reuses it, Awake
 * builds the systems, and Update runs Execute then Cleanup each frame while running is true.
 * Global events steer it: evtNoHealth pauses or resumes that loop, and evtGameOver either reloads
 * a scene after all entities are cleared or revives the local player's tank. Revival resets the
 * tank to first-level stats, then restores its earlier level and experience over the next frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;

public class GameCtrl :  MonoBehaviour {

	public static GameCtrl instance;

    private bool _canRevive;

	private Systems system;

	private Contexts ctx;

	private IGroup<GameEntity> tanks;

	public bool running = true;

	/// <summary>
	/// Callable at each scene start: AddComponent runs Awake at once, so the systems already exist
	/// by the second check, which re-initializes them and refetches the tank group on every call.
	/// </summary>
	public static void init()
	{
		if (instance == null)
		{
			GameObject obj = new GameObject ();
			instance = obj.AddComponent<GameCtrl> ();
			obj.name = "GameCtrl";
		    instance.canRevice = true;
			DontDestroyOnLoad (obj);

		}
		if (instance.system != null)
		{
			instance.system.Initialize ();//系统初始化
			instance.running = true;
		    instance.canRevice = true;
			instance.tanks = instance.ctx.game.GetGroup (GameMatcher.Tank);
		}
	}
    
    public bool canRevice
    {
        get
        {
            return _canRevive;
        }
        set
        {
            _canRevive = value;
        }
    }

	void Awake()
	{

		GameEvent.evtGameOver.AddListener (GameOver);
		GameEvent.evtNoHealth.AddListener (noHealth);
		ctx = Contexts.sharedInstance;
		system =  new Feature ("system")
			.Add (new LogicSystem (ctx));
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (running) 
		{
			system.Execute ();
			system.Cleanup ();
		}
	}

	void OnDestroy()
	{
		GameEvent.evtGameOver.RemoveListener (GameOver);
		GameEvent.evtNoHealth.RemoveListener (noHealth);

		system.TearDown ();
		// Cleared so the next init call builds a new controller.
		instance = null;
	}

	/// <summary>
	/// Listener for evtNoHealth: false stops Execute and Cleanup in Update, true resumes them.
	/// </summary>
	public void noHealth(bool state)
	{
		running = state;
	}

	[ContextMenu("text")]
	public void test()
	{
		system.Initialize ();//系统初始化
	}



	public void GameOver(GameOverOperationType operation)
	{
		if (operation == GameOverOperationType.gotoMainUI) 
		{
			running = false;
			// Stopping the loop and clearing reactive systems first keeps queued entity changes
			// from being processed while entities are torn down; scene index 0 is loaded next.
			system.ClearReactiveSystems();
		    StartCoroutine (waitDestoryEntities(0));
		}
		else if (operation == GameOverOperationType.restart) 
		{
			//重新开始
		    running = false;

		    system.ClearReactiveSystems();
		    // Scene build index per mode: Endless and any unlisted mode use 1, MidLevel 2,
		    // HighLevel 3.
		    int index = 1;
		    switch (GlobalPersistanceData.CurrentGameMode) 
			{
		        case GlobalPersistanceData.GameMode.Endless:
		                index = 1;
		                break;
		        case GlobalPersistanceData.GameMode.MidLevel:
				{
					index = 2;
				}
		                break;
		        case GlobalPersistanceData.GameMode.HighLevel:
				{
					index = 3;
				}
		                break;
		        default:
		                index = 1;
		                break;
		    }
		    StartCoroutine (waitDestoryEntities(index));
		   
		}
		else if (operation == GameOverOperationType.revive) 
		{
		//复活
			GameEvent.evtShowGameOverUIState.Invoke(false);
			// Only the local player's tank, matched by MyInfoData.ID, is revived; the loop resumes
			// even when none matches.
			foreach (GameEntity tank in tanks.GetEntities()) 
			{
				if (tank.iD.ID == MyInfoData.ID) 
				{
					revive (tank);
				}
			}
			running = true;
		}
	}

	private void revive(GameEntity tank)
	{
		int level;
		int exp;
		// Captured before the reset below overwrites level and experience; waitSetTankInfo puts
		// them back.
		getLevelExp (tank.level.Level,tank.currentExp.value,out level,out exp);

		// Stats are level-data row 0 times the skin's factors, except bag count, which adds the
		// skin's value; a null row skips this block but not the resets after it.
		LogicData ld = MyInfoData.getLevelData (0);
		TankSkinConfigure tsc = MyInfoData.getTankSkinConfigure (tank.tankSkinID.tankSkinID);
		if (ld != null) {
			tank.ReplaceLevel (1);//等级
			tank.ReplaceExp (int.Parse (ld.Exp));//经验
			tank.ReplaceHealth (float.Parse (ld.Health) * float.Parse (tsc.Health));//血条
			// Alive at once: a heal queued before waitSetTankInfo must not add to the killing blow.
			tank.ReplaceCurrentHealth (tank.health.Health);
			tank.ReplaceAttack (float.Parse (ld.Attack) * float.Parse (tsc.Attack));//攻击
			tank.ReplaceExtraSpeed (0f,float.Parse (ld.MoveSpeed) * float.Parse (tsc.MoveSpeed),1f);//速度
			tank.ReplaceMoreAttackSpeed (float.Parse (ld.AttackSpeed) * float.Parse (tsc.AttackSpeed),0f);//攻速
			tank.ReplaceShootRange (float.Parse (ld.ShootRange) * float.Parse (tsc.ShootRange));//射程
			tank.ReplaceShellSpeed (float.Parse (ld.ShellSpeed) * float.Parse (tsc.ShellSpeed));//弹速
			tank.ReplaceBagCount(int.Parse(ld.BagCount) + int.Parse(tsc.BagCount));
			tank.ReplaceCurrentBagCount (int.Parse (ld.BagCount));
			tank.ReplaceCrit (float.Parse (ld.Crit) * float.Parse (tsc.Crit));
			tank.ReplaceAttenuationCoefficient (float.Parse (ld.AttenuationCoefficient) * float.Parse (tsc.AttenuationCoefficient));
			tank.ReplaceAttackRange (float.Parse (ld.AttackRange) * float.Parse (tsc.AttackRange));
			tank.ReplaceThrough (bool.Parse (ld.Through));
			tank.ReplaceElastic (bool.Parse (ld.Elastic));
		}
		tank.ReplaceShellType (ShellTypeEnum.PaoDan);
		tank.ReplaceBagCountCD (float.Parse(MyInfoData.getReLoadConfigure(1).time));
		tank.ReplaceScale (Vector3.one);
		tank.ReplaceTankLockTimer (float.Parse(MyInfoData.getLockCDConfigure(1).lockCD));
		tank.ReplaceSkillType (SkillTypeEnum.none);
		tank.ReplaceSkillPutDown (SkillPutDownType.None);
		tank.ReplaceFirePutDown (FirePutDownEnum.none);
		tank.ReplaceTankCanFire (true);
		tank.ReplaceNoHealth (false);
		// Timers count frames: configured seconds times FPSCtrl.FPS.
		tank.ReplaceInvincibleTime (float.Parse (MyInfoData.getInvincibleConfigure().time) * FPSCtrl.FPS);
		tank.isInvincible = true;
		Vector3 pos = RangomPosition.getRandomPosition (80, 80, 2.5f, 15f);
		tank.characterMove.value.gameObject.gameObject.transform.position = pos;
		tank.ReplacePosition (pos);
		// An existing revive buff only has its countdown refreshed; otherwise one is added with
		// the hold time in frames and the attack and crit buffs.
		if (tank.hasRevive) {
			tank.revive.cdTick = (int)(float.Parse (MyInfoData.getReviveBuffConfigure ("num1").holdOnTime) * FPSCtrl.FPS);
		} else {
			tank.AddRevive ((int)(float.Parse (MyInfoData.getReviveBuffConfigure ("num1").holdOnTime) * FPSCtrl.FPS), float.Parse (MyInfoData.getReviveBuffConfigure ("num1").attackBuff), float.Parse (MyInfoData.getReviveBuffConfigure ("num1").critBuff));
		}

		StartCoroutine (waitSetTankInfo(tank,level,exp));
	}

	/// <summary>
	/// Level returns at once, but experience and the health refill wait two frames, so
	/// health.Health is read only after the systems have run on the restored level.
	/// </summary>
	private IEnumerator waitSetTankInfo(GameEntity tank, int level, int exp)
	{
		tank.ReplaceLevel (level);
		yield return null;
		yield return null;
		tank.ReplaceCurrentExp (exp);
		tank.ReplaceCurrentHealth (tank.health.Health);
	}

	/// <summary>
	/// Turns a level plus progress into total experience, then re-spends it from level 1 upward;
	/// level i costs 100 plus the Exp of rows 1..i. Example: level 3, exp 20, row Exp 50 and 70
	/// give costs 150 and 220, total 390; re-spending yields level 2 with 240, then level 3 with
	/// 20. The second loop never passes the input level and stops at the first unaffordable cost.
	/// </summary>
	private void getLevelExp(int level,int exp,out int _level,out int _exp)
	{
		_level = 1;
		_exp = 0;
		int nextlevelneedexp = 100;

		for (int i = 1; i < level; i++) 
		{
			LogicData ld = MyInfoData.getLevelData (i);
			nextlevelneedexp += int.Parse (ld.Exp);
			_exp += nextlevelneedexp;
		}

		_exp += exp;
		_exp = (int)( _exp * 1.00f );

		nextlevelneedexp = 100;
		for (int i = 1; i < level; i++) 
		{
			LogicData ld = MyInfoData.getLevelData (i);
			nextlevelneedexp += int.Parse (ld.Exp);

			if (_exp >= nextlevelneedexp) {
				_level += 1;
				_exp -= nextlevelneedexp;
			} else {
				break;
			}
		}
	}

    /// <summary>
    /// Waits a frame, clears reactive systems again so changes collected meanwhile are dropped,
    /// destroys all game and input entities, waits another frame, then loads the scene
    /// asynchronously by build index.
    /// </summary>
    IEnumerator waitDestoryEntities(int index)
	{
	    yield return null;
        system.ClearReactiveSystems();
		ctx.game.DestroyAllEntities ();//销毁
		ctx.input.DestroyAllEntities ();
		yield return null;
		SceneManager.LoadSceneAsync (index);
	}


}
