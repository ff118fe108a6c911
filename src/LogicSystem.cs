/*
 * Gathers the game-context systems into one Entitas Feature, whose Execute runs each child in the
 * order of the Add calls below. That order decides which systems see another's changes within a
 * pass. Inputs come before movement and firing, and the magazine and lock systems follow shell
 * creation and hits. Position and rotation rendering comes near the end, and the cleanup systems
 * close the list. A private helper returns the current Unix time in seconds.
 */
using System;
using Entitas;

public class LogicSystem : Feature
{

    /// <summary>
    /// The name passed to the base constructor labels this feature in Entitas debugging views.
    /// </summary>
    public LogicSystem(Contexts ctx) : base("tankContext")
    {
        Add(new InvincibleTimeCoolDownSystem(ctx));
        Add(new UpSkillSystem(ctx));//升级技能
        // The revive buff is applied before the level growth of the same frame, which it buffs.
        Add(new ReviveSystem(ctx));
        Add(new UpLevelSystem(ctx));//升级
        Add(new AddSpeedSystem(ctx));//播放移动
        Add(new CreateMapEntitySystem(ctx));
        Add(new CreateMapViewSystem(ctx));
        /**创建血瓶入口**/
        Add(new CreateBloodEntitySystem(ctx));
        Add(new CreateBloodViewSystem(ctx));
        /**创建经验入口**/
        Add(new CreateExpEntitySystem(ctx));
        Add(new CreateExpViewSystem(ctx));
        /**创建渐变经验入口**/
        Add(new CreateMExpEntitySystem(ctx));
        Add(new CreateMExpViewSystem(ctx));
        /**创建磁铁入口**/
        Add(new CreateMagnetEntitySystem(ctx));
        Add(new CreateMagnetViewSystem(ctx));
        Add(new CreateMagnetGoViewSystem(ctx));
        Add(new MagnetPropCDSystem(ctx));
        Add(new ReviveCoolDownSystem(ctx));
        Add(new EatPropSystem(ctx));
        // A tank whose Tank and Prefab were added by an earlier system in the pass gets its scene
        // object in that same pass.
        Add(new CreateTankViewSystem(ctx));
        Add(new VelocitySystem(ctx));
        Add(new ShellDistitySystem(ctx));
        // The input systems run ahead of the movement systems and FireSystem that follow in the
        // same pass.
        Add(new InputSystem(ctx));
        /**道具点击入口**/
        Add(new PropInputSystem(ctx));
        /**基础攻击键盘点击入口**/
        Add(new JoystickInputSystem(ctx));
        Add(new JoystickMoveSystem(ctx));
        Add(new MoveWSystem(ctx));
        Add(new MoveSSystem(ctx));
        Add(new MoveASystem(ctx));
        Add(new MoveDSystem(ctx));
        
        Add(new FireSystem(ctx));//敌人普通射击
        /**	炮弹射击显示**/
        Add(new CreatFireEffectEntitySystem(ctx));
        Add(new SkillInputSystem(ctx));//完成技能射击
        Add(new ForceShootInputSystem(ctx));
        Add(new AixuliFireSystem(ctx));
        Add(new ChargingSystem(ctx));
        Add(new ChargingDistSystem(ctx));
        
         /**创建炮弹入口**/
        Add(new CreateShellSystem(ctx));//发射炮弹        
        Add(new CreatHitEntitySystem(ctx));//炮弹碰撞触发处理逻辑
        // BagCountSystem must stay before BagCountUpdateSystem. A count that reached zero earlier
        // in the pass is locked first, so the reload countdown starts in the same pass rather than
        // the next.
        Add(new BagCountSystem(ctx));//弹仓系统
        Add(new BagCountUpdateSystem(ctx));//弹仓更新
        // Pending target switches are counted down before the lock-cast and manual-lock systems
        // listed after it run.
        Add(new LockTargetSystem(ctx));//选中锁定目标系统
       
        Add(new TankLockCastSystem(ctx));
        Add(new ManualLockCastSystem(ctx));
        Add(new ManualLockSystem(ctx));
        Add(new ManualLockInitSystem(ctx));
        Add(new ManualLockNullSystem(ctx));
        
        Add(new SelectSkillSystem(ctx));//进入选择技能程序
        Add(new SkillCDViewSystem(ctx));//执行CD
        Add(new SpikeweedSystem(ctx));
        Add(new GrassSystem(ctx));
        
        
        /**创建敌人入口**/
        Add(new CreateCharacterViewSystem(ctx));
        Add(new MoreAttackSkillSystem(ctx));
        Add(new AttackSpeedSystem(ctx));
        Add(new AIUpdateSystem(ctx));
        Add(new AISystem(ctx));
        Add(new AICharacterMoveSystem(ctx));
        Add(new AIUpLevelSystem(ctx));//升级
        Add(new RendererTimeSystem(ctx));
        //闪烁系统
        Add(new RendererTimeCoolDownSystem(ctx));
        Add(new MyViewRendererSystem(ctx));
        
        Add(new ElasticSystem(ctx));
        Add(new ThroughSystem(ctx));
        
        Add(new HitColliderBetterSystem(ctx));//碰撞体处理逻辑
        Add(new UpdateHealthSystem(ctx));
        Add(new GameOverSystem(ctx));//游戏结束
        /*=******精英怪红圈开始*****/
        Add(new CreatShellEntitySystem(ctx));
        Add(new CreatShellExplosionEntitySystem(ctx));
        Add(new CreatShellExplosionPrefabSystem(ctx));
        /*=******精英怪红圈结束*****/
        Add(new HealthSystem(ctx));//处理刷新当前血量
        /**创建碰撞 爆炸入口**/
        Add(new CreatBrokenEffectEntitySystem(ctx));
        
        Add(new MoveCameraSystem(ctx));
        Add(new MoveYCameraSystem(ctx));
        /**创建治疗道具模型入口**/
        Add(new CreateHealthPropModleSystem(ctx));
        Add(new CreateHealthPropModleViewSystem(ctx));
        Add(new CreateGrassPropModleEntitySkillSystem(ctx));
        Add(new CreateGrassPropModleViewSkillSystem(ctx));
        Add(new CreateMinePropModleEntitySkillSystem(ctx));
        Add(new CreateMinePropModleViewSkillSystem(ctx));
        Add(new CreateMoreAttackPropModleEntitySkillSystem(ctx));
        
        Add(new CreateMoreAttackPropModleViewSkillSystem(ctx));
        Add(new CreateBramblesPropModleEntitySkillSystem(ctx));
        Add(new CreateBramblesPropModleViewSkillSystem(ctx));
        
        Add(new CreateGrassPViewSystem(ctx));
        Add(new CreateMineViewSystem(ctx));
        
        Add(new GrassPropSkillSystem(ctx));
        
        Add(new HealthPropSkillSystem(ctx));
        
        Add(new BramblesPropSkillSystem(ctx));
        Add(new UpdateCurrentHealthSystem(ctx));
        Add(new PropSkillSystem(ctx));
        Add(new MineSkillSystem(ctx));
        Add(new NoHealthSystem(ctx));
        // Position and rotation are copied to transforms after the movement, collision and prop
        // systems above. Each entity's last value in the pass is the one drawn, and several
        // replacements in one pass still produce one write.
        Add(new RenderPositionSystem(ctx));
        Add(new RenderRotationSystem(ctx));

        /*=======清除过滤======*/
        Add(new CleanGameObjectSystem(ctx));
        Add(new CleanGameEntitySystem(ctx));
        Add(new CleanInputEntitySystem(ctx));
    }

    //获取当前时间戳秒
    private static long GetSecondsByCurrentTime()
    {
        // This is the start of the Unix epoch, in UTC to match DateTime.UtcNow.
        DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // TotalSeconds is a double; the cast to int drops the fractional second before the value
        // widens to long.
        return (int) (DateTime.UtcNow - d).TotalSeconds;
    }
}
