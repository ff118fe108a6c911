/*
 * Reacts to input entities that carry both UpSkill and Skill. For each one it finds every tank in
 * the game context whose ID equals the skill's id and passes that tank to the static upSkill,
 * which AIUpLevelSystem also calls directly for AI tanks. The tank group is built once in the
 * constructor and read afresh through GetEntities, so tanks created later are found too. upSkill
 * reads the configuration on every call and changes the tank only through Replace calls, so
 * reactive systems that watch those components see each change.
 */
using System.Collections.Generic;
using Entitas;

/// <summary>
/// Applies a picked upgrade (UpSkill + Skill input) to the tank with the skill's id. Stat picks
/// grow the stat by AttackConfigure.A (MoveSpeed by SpeedConfigure.a of the level speed, AttackSpeed
/// shortens the shot interval by SpeedConfigure.b); BagCount adds one shell; Through and Elastic
/// switch on; Missile, Shell and Shotgun set the shell type, or raise it to level 2 when already
/// fired; speedUp, Shield, Charge and xuliFire become the tank's skill.
/// </summary>
public class UpSkillSystem : ReactiveSystem<InputEntity>
{
    /// <summary>
    /// Entities with both Tank and ID. Entitas keeps this group current as components are added or
    /// removed.
    /// </summary>
    private IGroup<GameEntity> tanks;

    public UpSkillSystem(Contexts ctx) : base(ctx.input)
    {
        tanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var input in entities)
        {
            // The loop does not stop at the first match, so every tank with that ID gets the
            // skill; with no match the input does nothing.
            foreach (var tank in tanks.GetEntities())
            {
                if (tank.iD.ID == input.skill.id)
                {
                    upSkill(tank, input.skill.skillType);
                }
            }
        }
    }

    public static void upSkill(GameEntity tank, SkillType type)
    {
        // a is the growth factor for the multiplicative picks: A = 0.1 gives a = 1.1, a 10% rise.
        // float.Parse throws if the configured text is not a number.
        float a = 1 + float.Parse(MyInfoData.getAttackConfigure().A);
        SpeedConfigure speed = MyInfoData.getSpeedConfigure();
        // A SkillType with no case below leaves the tank unchanged.
        switch (type)
        {
            case SkillType.Health:
                // The gain is Health × (a − 1): with Health 500 and a 1.1 the gain is 50, so
                // Health becomes 550, and 50 is queued as an upLevelAddHealth entry, as a level-up
                // gain is.
                float health = tank.health.Health * (a - 1);
                tank.ReplaceHealth(tank.health.Health + health);
                UpLevelSystem.addUpdateHealth(tank, health, UpdateHealthType.upLevelAddHealth, 0);
                break;
            case SkillType.Attack:
                // Scaling the whole attack keeps it in proportion with any revive buff already
                // folded in, which ReviveCoolDownSystem later divides out of the whole value.
                tank.ReplaceAttack(tank.attack.attack * a);
                break;
            case SkillType.MoveSpeed:
                // This adds a share of the level speed rather than multiplying: with levelSpeed 4
                // and a = 0.05, each pick adds 0.2, so picks stack linearly. levelSpeed and
                // percent are written back unchanged.
                tank.ReplaceExtraSpeed(tank.extraSpeed.extraSpeed + tank.extraSpeed.levelSpeed * float.Parse(speed.a), tank.extraSpeed.levelSpeed, tank.extraSpeed.percent);
                break;
            case SkillType.AttackSpeed:
                // Each pick compounds: with b = 0.1 the interval goes from 1.0 to 0.9 and then to
                // 0.81. The buff value is kept as it is.
                tank.ReplaceMoreAttackSpeed(tank.moreAttackSpeed.AttackSpeed * (1 - float.Parse(speed.b)), tank.moreAttackSpeed.AttackSpeedBuff);
                break;
            case SkillType.ShootRange:
                tank.ReplaceShootRange(tank.shootRange.shootRange * a);
                break;
            case SkillType.ShellSpeed:
                tank.ReplaceShellSpeed(tank.shellSpeed.shellSpeed * a);
                break;
            case SkillType.BagCount:
                tank.ReplaceBagCount(tank.bagCount.bagCount + 1);
                break;
            case SkillType.Crit:
                // Every multiplicative pick leaves a stat of zero at zero.
                tank.ReplaceCrit(tank.crit.crit * a);
                break;
            case SkillType.AttenuationCoefficient:
                tank.ReplaceAttenuationCoefficient(tank.attenuationCoefficient.attenuationCoefficient * a);
                break;
            case SkillType.AttackRange:
                tank.ReplaceAttackRange(tank.attackRange.attackRange * a);
                break;
            case SkillType.Through:
                tank.ReplaceThrough(true);
                break;
            case SkillType.Elastic:
                tank.ReplaceElastic(true);
                break;
            case SkillType.Missile:
                // The check runs before the replace, so a second pick of the same shell type
                // raises it to level 2, while a pick of a different type only switches type. Later
                // picks keep level 2.
                if (tank.shellType.shelltype == ShellTypeEnum.DaoDan)
                {
                    tank.ReplaceShell_DaoDanLevel(DaoDanLevel.level2);
                }
                tank.ReplaceShellType(ShellTypeEnum.DaoDan);
                break;
            case SkillType.Shell:
                if (tank.shellType.shelltype == ShellTypeEnum.PaoDan)
                {
                    tank.ReplaceShell_PaoDanLevel(PaoDanLevel.level2);
                }
                tank.ReplaceShellType(ShellTypeEnum.PaoDan);
                break;
            case SkillType.Shotgun:
                if (tank.shellType.shelltype == ShellTypeEnum.SanDan)
                {
                    tank.ReplaceShell_SanDanLevel(SanDanLevel.level2);
                }
                tank.ReplaceShellType(ShellTypeEnum.SanDan);
                break;
            case SkillType.speedUp:
                // Each of these four picks replaces the single skill component, so a tank holds
                // only the last one picked.
                tank.ReplaceSkillType(SkillTypeEnum.SpeedUp);
                break;
            case SkillType.Shield:
                tank.ReplaceSkillType(SkillTypeEnum.Shield);
                break;
            case SkillType.Charge:
                tank.ReplaceSkillType(SkillTypeEnum.Charge);
                break;
            case SkillType.xuliFire:
                tank.ReplaceSkillType(SkillTypeEnum.xuliFire);
                break;
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        // The Skill component is checked again because a collected entity may have lost it by the
        // time the system executes.
        return entity.hasSkill;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        // The collector gathers input entities that gain both components, or have one replaced
        // while holding both.
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.UpSkill, InputMatcher.Skill));
    }
}
