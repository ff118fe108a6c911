/*
 * Turns a tank's fire request into shell entities. A tank collected with Fire and ShellType is
 * handled only if Fire is still set and ammo is above zero. CreatShellEntity builds the shell from
 * the tank's stats and shell configs, plus extra shells for SanDan. Execute then takes the ammo,
 * clears LockFire and records the shot for the local player, and puts FirePutDown back to Up.
 * ShellDistitySystem later counts down each shell's range.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class CreatShellEntitySystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;
    private readonly InputContext inputctx;
    private IGroup<GameEntity> gameEntities;
    private IGroup<InputEntity> xuliInputEntities;

    private ShellConfigure paoDanConfig;
    private MissileConfigure daoDanConfig;
    private ShootGunConfigure sanDanConfig;

    private AudioClip paodan;
    private AudioClip paodanShell;
    private AudioClip daodan;
    private AudioClip sandan;

    public CreatShellEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
        inputctx = ctx.input;
        xuliInputEntities = inputctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputxuliFire, InputMatcher.InputCount));
        paodan = Resources.Load<AudioClip>("Shot");
        paodanShell = Resources.Load<AudioClip>("ShellShot");
        daodan = Resources.Load<AudioClip>("MissileShot");
        sandan = Resources.Load<AudioClip>("ShotgunShot");
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            CreatShellEntity(entity);
            // Ammo is read after the shells are built; one trigger costs at most one round, even
            // when SanDan spawns several shells.
            int bullet = entity.currentBagCount.value;

            // 多发攻击把弹药消耗放到被HIT的时候
            if (entity.hasMoreAttackPropSkill && entity.moreAttackPropSkill.isOn)
            {
                
            }
            else if (entity.skillType.skill == SkillTypeEnum.xuliFire)
            {
                // Under xuliFire, a tank carrying xuliFireShell fires without spending ammo; any
                // other tank pays one round.
                if (!entity.hasxuliFireShell)
                {
                    bullet--;
                    entity.ReplaceCurrentBagCount(bullet);
                }
            }
            else
            {
                // The filter guarantees at least one round, so the count does not drop below zero
                // here.
                bullet--;
                entity.ReplaceCurrentBagCount(bullet);
            }

            // Only the local player's tank, matched by MyInfoData.ID, clears its lock-fire request
            // and counts toward the shot achievement.
            if (entity.iD.ID == MyInfoData.ID)
            {
                if (entity.lockFire.fire)
                {
                    entity.ReplaceLockFire(false, Vector3.zero);
                }
                MyAchievementData.AddMyShootShellCount(1);
                if (AchievementGameCtrl.instance != null)
                {
                    AchievementGameCtrl.instance.ShowTip("一共发射炮弹");
                }
            }

            // Checking first avoids replacing a state that is already Up.
            if (entity.firePutDown.putdown == FirePutDownEnum.Down)
            {
                entity.ReplaceFirePutDown(FirePutDownEnum.Up);
            }
        }
    }

    /// <summary>
    /// Builds one shell entity from the tank and, for SanDan, count - 1 more. The muzzle comes from
    /// TankCtrl.ShellTransform, so a GameObject without TankCtrl makes the access throw. Configs
    /// are fetched at level 1 on every call, whatever the shell's level, and their values are
    /// strings parsed at use.
    /// </summary>
    private void CreatShellEntity(GameEntity tank)
    {
        GameEntity shellEntity = gamectx.CreateEntity();

        Transform pos = tank.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform;

        paoDanConfig = MyInfoData.getShellConfigure(1);
        daoDanConfig = MyInfoData.getMissileConfigure(1);
        sanDanConfig = MyInfoData.getShootGunConfigure(1);

        shellEntity.AddPosition(pos.position);
        shellEntity.AddRotation(pos.rotation);
        shellEntity.AddID(tank.iD.ID);
        shellEntity.AddName(tank.name.name);

        // count and nowValue are copied, so the shell carries the tank's values at the moment of
        // firing.
        if (tank.hasxuliFireShell)
        {
            shellEntity.AddxuliFireShell(tank.xuliFireShell.count, tank.xuliFireShell.nowValue);
        }

        // 锁定目标
        if (tank.isTankLock && tank.hasLockTarget)
        {
            // Locked shells aim at the target's current position. TankLockDist and TankLockArea
            // both start from the tank's lock distance, which ShellDistitySystem then counts down.
            shellEntity.isTankLock = true;
            
            shellEntity.AddTankLockDist(tank.tankLockDist.dist);
            shellEntity.AddTankLockArea(tank.tankLockDist.dist);
            shellEntity.AddTargetPos(pos.position, tank.lockTarget.now.position.position);

        }
        else
        {
            // Unlocked shells aim at the point shootRange ahead along the muzzle's forward axis;
            // with shootRange 20 the end point is 20 units out.
            shellEntity.AddTargetPos(pos.position, pos.position + pos.forward * tank.shootRange.shootRange);
        }

        shellEntity.AddCurrentSpeed(tank.shellSpeed.shellSpeed);
        shellEntity.AddShootRange(tank.shootRange.shootRange);
        // ShellDistitySystem decrements ShootRange in flight; ShellMaxDist gets the same starting
        // value.
        shellEntity.AddShellMaxDist(tank.shootRange.shootRange);
        shellEntity.AddCrit(tank.crit.crit);

        shellEntity.AddElastic(tank.elastic.elastic);
        shellEntity.AddThrough(tank.through.through);

        shellEntity.AddAttenuationCoefficient(tank.attenuationCoefficient.attenuationCoefficient);

        // Each branch plays its sound only for the local player, picks a prefab by level and sets
        // ShellType and damage. A level other than level1 or level2 adds no Prefab. A config
        // string that float.Parse cannot read throws.
        switch (tank.shellType.shelltype)
        {
            // The none type fires as PaoDan with the PaoDan prefab, but with the "Shot" sound and
            // with damage equal to plain attack, without the config A multiplier.
            case ShellTypeEnum.none:

                if (tank.iD.ID == MyInfoData.ID)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget("Shot", tank.position.position, GlobalPersistanceData.Instance.SFXVolume);
                }


                switch (tank.shell_PaoDanLevel.level)
                {
                    case PaoDanLevel.level1:
                        shellEntity.AddPrefab("PaoDanShell");
                        break;
                    case PaoDanLevel.level2:
                        shellEntity.AddPrefab("PaoDanShell_2");
                        break;
                }

                shellEntity.AddShell_PaoDanLevel(tank.shell_PaoDanLevel.level);

                if (!shellEntity.hasShellType)
                {
                    shellEntity.AddShellType(ShellTypeEnum.PaoDan);
                }
                else
                {
                    shellEntity.ReplaceShellType(ShellTypeEnum.PaoDan);
                }

                if (tank.isAI)
                {
                    // AI damage is scaled by aIConfigure.hurt; for example attack 20 and hurt 0.5
                    // give 10.
                    shellEntity.AddHurtValue(tank.attack.attack * tank.aIConfigure.hurt);
                }
                else
                {
                    shellEntity.AddHurtValue(tank.attack.attack);
                }

                // The area scales the tank's attackRange by config R; attackRange 2 and R "1.5"
                // give 3.
                shellEntity.AddAttackRange(tank.attackRange.attackRange * float.Parse(paoDanConfig.R));
                break;

         
            // DaoDan carries two damage values, DaoDanAttack from config B and HurtValue from
            // config A. It also carries two ranges, lR for DaoDan_AttackRangeComponet and sR for
            // AttackRange. ShellDistitySystem copies both pairs onto the hit entity.
            case ShellTypeEnum.DaoDan:

                if (tank.iD.ID == MyInfoData.ID)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget("MissileShot", tank.position.position, GlobalPersistanceData.Instance.SFXVolume);
                }

                switch (tank.shell_DaoDanLevel.level)
                {
                    case DaoDanLevel.level1:
                        shellEntity.AddPrefab("DaoDanShell");
                        break;
                    case DaoDanLevel.level2:
                        shellEntity.AddPrefab("DaoDanShell_2");
                        break;
                }

                shellEntity.AddShell_DaoDanLevel(tank.shell_DaoDanLevel.level);

                if (!shellEntity.hasShellType)
                {
                    shellEntity.AddShellType(ShellTypeEnum.DaoDan);
                }
                else
                {
                    shellEntity.ReplaceShellType(ShellTypeEnum.DaoDan);
                }

                if (tank.isAI)
                {
                    // Example: attack 10, B "2" and hurt 0.5 give a DaoDanAttack of 10.
                    shellEntity.AddDaoDanAttack(tank.attack.attack * float.Parse(daoDanConfig.B) * tank.aIConfigure.hurt);
                    shellEntity.AddHurtValue(tank.attack.attack * float.Parse(daoDanConfig.A) * tank.aIConfigure.hurt);
                }
                else
                {
                    shellEntity.AddDaoDanAttack(tank.attack.attack * float.Parse(daoDanConfig.B));
                    shellEntity.AddHurtValue(tank.attack.attack * float.Parse(daoDanConfig.A));
                }

                shellEntity.AddDaoDan_AttackRangeComponet(tank.attackRange.attackRange * float.Parse(daoDanConfig.lR));
                shellEntity.AddAttackRange(tank.attackRange.attackRange * float.Parse(daoDanConfig.sR));
                break;

            // Unlike none, PaoDan multiplies attack by config A.
            case ShellTypeEnum.PaoDan:

                if (tank.iD.ID == MyInfoData.ID)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget("ShellShot", tank.position.position, GlobalPersistanceData.Instance.SFXVolume);
                }



                switch (tank.shell_PaoDanLevel.level)
                {
                    case PaoDanLevel.level1:
                        shellEntity.AddPrefab("PaoDanShell");
                        break;
                    case PaoDanLevel.level2:
                        shellEntity.AddPrefab("PaoDanShell_2");
                        break;
                }

                shellEntity.AddShell_PaoDanLevel(tank.shell_PaoDanLevel.level);

                if (!shellEntity.hasShellType)
                {
                    shellEntity.AddShellType(ShellTypeEnum.PaoDan);
                }
                else
                {
                    shellEntity.ReplaceShellType(ShellTypeEnum.PaoDan);
                }

                if (tank.isAI)
                {
                    shellEntity.AddHurtValue(tank.attack.attack * float.Parse(paoDanConfig.A) * tank.aIConfigure.hurt);
                }
                else
                {
                    shellEntity.AddHurtValue(tank.attack.attack * float.Parse(paoDanConfig.A));
                }

                shellEntity.AddAttackRange(tank.attackRange.attackRange * float.Parse(paoDanConfig.R));
                break;

            // SanDan builds the main shell like the other types, then adds count - 1 extra shells,
            // so count shells leave per shot; a count of "1" or less adds none.
            case ShellTypeEnum.SanDan:

                if (tank.iD.ID == MyInfoData.ID)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget("ShotgunShot", tank.position.position, GlobalPersistanceData.Instance.SFXVolume);
                }

                SanDanLevel sandan = tank.shell_SanDanLevel.level;

                switch (tank.shell_SanDanLevel.level)
                {
                    case SanDanLevel.level1:
                        shellEntity.AddPrefab("SanDanShell");
                        break;
                    case SanDanLevel.level2:
                        shellEntity.AddPrefab("SanDanShell_2");
                        break;
                }

                shellEntity.AddShell_SanDanLevel(tank.shell_SanDanLevel.level);

                if (!shellEntity.hasShellType)
                {
                    shellEntity.AddShellType(ShellTypeEnum.SanDan);
                }
                else
                {
                    shellEntity.ReplaceShellType(ShellTypeEnum.SanDan);
                }

                if (tank.isAI)
                {
                    shellEntity.AddHurtValue(tank.attack.attack * float.Parse(sanDanConfig.A) * tank.aIConfigure.hurt);
                }
                else
                {
                    shellEntity.AddHurtValue(tank.attack.attack * float.Parse(sanDanConfig.A));
                }

                shellEntity.AddAttackRange(tank.attackRange.attackRange * float.Parse(sanDanConfig.R));

                // int.Parse runs on every loop test. Each extra shell copies the main shell's
                // lock, target, stats, damage and prefab but gets its own rotation.
                for (int i = 0; i < int.Parse(sanDanConfig.count) - 1; i++)
                {
                    GameEntity sanDan = gamectx.CreateEntity();

                    // This is the same muzzle transform as pos, so the extra shells start where
                    // the main shell does.
                    Transform transform = tank.gameObject.gameObject.GetComponent<TankCtrl>().ShellTransform;

                    if (tank.hasxuliFireShell)
                    {
                        sanDan.AddxuliFireShell(tank.xuliFireShell.count, tank.xuliFireShell.nowValue);
                    }


                    if (tank.isTankLock && tank.hasLockTarget)
                    {
                        sanDan.isTankLock = true;

                        sanDan.AddTankLockDist(tank.tankLockDist.dist);
                        sanDan.AddTankLockArea(tank.tankLockDist.dist);
                        sanDan.AddTargetPos(pos.position, tank.lockTarget.now.position.position);
                    }
                    else
                    {
                        sanDan.AddTargetPos(pos.position, pos.position + pos.forward * tank.shootRange.shootRange);
                    }

                    sanDan.AddID(tank.iD.ID);
                    sanDan.AddName(tank.name.name);
                    sanDan.AddPosition(transform.position);

                    Vector3 v = new Vector3();
                    Vector3 goEulerAngle = new Vector3();
                    Quaternion quat = transform.rotation;
                    v = quat.eulerAngles;

                    // Offsets fan out around the muzzle rotation in groups of four, 8 degrees per
                    // ring. Indexes 0..3 give y -8, y +8, x -8, x +8, and indexes 4..7 give y -16,
                    // y +16, x -16, x +16. For count 5 the four extra shells form a cross around
                    // the main one.
                    if ((i + 1) % 4 == 0)
                    {
                        goEulerAngle = new Vector3(v.x + 8 * ((i + 1) / 4), v.y, v.z);
                    }
                    else if ((i + 1) % 4 >= 3)
                    {
                        goEulerAngle = new Vector3(v.x - 8 * ((i + 2) / 4), v.y, v.z);
                    }
                    else if ((i + 1) % 2 == 0)
                    {
                        goEulerAngle = new Vector3(v.x, v.y + 8 * (((i - 1) / 4) + 1), v.z);
                    }
                    else
                    {
                        goEulerAngle = new Vector3(v.x, v.y - 8 * ((i / 4) + 1), v.z);
                    }

                    sanDan.AddRotation(Quaternion.Euler(goEulerAngle));
                    sanDan.AddCurrentSpeed(tank.shellSpeed.shellSpeed);
                    sanDan.AddShootRange(tank.shootRange.shootRange);
                    sanDan.AddShellMaxDist(tank.shootRange.shootRange);
                    sanDan.AddCrit(tank.crit.crit);
                    sanDan.AddElastic(tank.elastic.elastic);
                    sanDan.AddThrough(tank.through.through);
                    // Area and damage use the same SanDan formulas as the main shell.
                    sanDan.AddAttackRange(tank.attackRange.attackRange * float.Parse(sanDanConfig.R));

                    if (tank.isAI)
                    {
                        sanDan.AddHurtValue(tank.attack.attack * float.Parse(sanDanConfig.A) * tank.aIConfigure.hurt);
                    }
                    else
                    {
                        sanDan.AddHurtValue(tank.attack.attack * float.Parse(sanDanConfig.A));
                    }

                    sanDan.AddAttenuationCoefficient(tank.attenuationCoefficient.attenuationCoefficient);

                    switch (tank.shell_SanDanLevel.level)
                    {
                        case SanDanLevel.level1:
                            sanDan.AddPrefab("SanDanShell");
                            break;
                        case SanDanLevel.level2:
                            sanDan.AddPrefab("SanDanShell_2");
                            break;
                    }

                    sanDan.AddShell_SanDanLevel(tank.shell_SanDanLevel.level);

                    if (!sanDan.hasShellType)
                    {
                        sanDan.AddShellType(ShellTypeEnum.SanDan);
                    }
                    else
                    {
                        sanDan.ReplaceShellType(ShellTypeEnum.SanDan);
                    }

                    sanDan.isShell = true;
                    sanDan.isPoolManager = true;

                    // Only the first two extra shells, the y ±8 pair, get IsPlayEffect.
                    if (i < 2)
                    {
                        sanDan.isIsPlayEffect = true;
                    }
                }
                break;

        }

        shellEntity.isShell = true;
      
        shellEntity.isPoolManager = true;
    }

    protected override bool Filter(GameEntity entity)
    {       
        // Fire must still be set when the system runs and at least one round must remain. A tank
        // with an empty bag fires nothing, and its FirePutDown is not reset.
        return entity.isFire && entity.currentBagCount.value > 0;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Fires when a tank enters the Tank+Fire+ShellType group, including when one of those
        // components is replaced.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Fire, GameMatcher.ShellType));
    }
}
