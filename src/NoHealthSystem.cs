/*
 * Respawns AI tanks after they die. Tanks whose NoHealth is added or replaced with the value true
 * are collected. For each AI tank, rebuildAI computes a reduced level and experience from the old
 * ones and resets stats from the level-0 data scaled by the tank's skin. It also restores
 * invincibility, shell type and timers, moves the tank to a random position, raises its AI level
 * suffix by one up to 5 and reloads the AI configuration for that level. Finally it restores the
 * reduced level and experience with full health.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class NoHealthSystem : ReactiveSystem<GameEntity>
{
    public NoHealthSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            if(item.isAI)
            {
                // Non-AI tanks are left with NoHealth still true.
                rebuildAI(item);
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.noHealth.noHealth;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth));
    }

    private void rebuildAI(GameEntity tank)
    {
        int _level;
        int _exp;
        // This must run before any Replace below, because it reads the tank's pre-death Level and
        // CurrentExp.
        getLevelExp(tank.level.Level,tank.currentExp.value,out _level, out _exp);

        // Base stats come from the level-0 data. Each numeric stat is the base value times the
        // matching skin value (Health "100" with skin "1.2" gives 120). BagCount is the exception:
        // the skin value is added to it, and CurrentBagCount gets only the base. If data is null,
        // these stats keep their old values.
        LogicData data = MyInfoData.getLevelData(0);
        TankSkinConfigure skinData = MyInfoData.getTankSkinConfigure(tank.tankSkinID.tankSkinID);
        if (data != null)
        {
            tank.ReplaceLevel(1);
            tank.ReplaceExp(int.Parse(data.Exp));
            tank.ReplaceHealth(float.Parse(data.Health) * float.Parse(skinData.Health));
            tank.ReplaceAttack(float.Parse(data.Attack)* float.Parse(skinData.Attack));

            tank.ReplaceExtraSpeed(0, float.Parse(data.MoveSpeed) * float.Parse(skinData.MoveSpeed), 1);
            tank.ReplaceMoreAttackSpeed(float.Parse(data.AttackSpeed) * float.Parse(skinData.AttackSpeed), 0);

            tank.ReplaceShootRange(float.Parse(data.ShootRange) * float.Parse(skinData.ShootRange));
            tank.ReplaceShellSpeed(float.Parse(data.ShellSpeed) * float.Parse(skinData.ShellSpeed));
            tank.ReplaceBagCount(int.Parse(data.BagCount) + int.Parse(skinData.BagCount));
            tank.ReplaceCurrentBagCount(int.Parse(data.BagCount));
            tank.ReplaceCrit(float.Parse(data.Crit) * float.Parse(skinData.Crit));
            tank.ReplaceAttenuationCoefficient(float.Parse(data.AttenuationCoefficient) * float.Parse(skinData.AttenuationCoefficient));
            tank.ReplaceAttackRange(float.Parse(data.AttackRange) * float.Parse(skinData.AttackRange));
            tank.ReplaceThrough(bool.Parse(data.Through));
            tank.ReplaceElastic(bool.Parse(data.Elastic));
        }

        // Configured times are in seconds and are multiplied by FPSCtrl.FPS to give frame counts,
        // so 3 seconds at 30 FPS gives 90.
        tank.ReplaceInvincibleTime(float.Parse(MyInfoData.getInvincibleConfigure().time)*FPSCtrl.FPS);
        tank.isInvincible = true;
        tank.ReplaceShellType(ShellTypeEnum.PaoDan);
        tank.ReplaceBagCountCD(float.Parse(MyInfoData.getReLoadConfigure(1).time));
        tank.ReplaceScale(Vector3.one);
        tank.ReplaceTankLockTimer(float.Parse(MyInfoData.getLockCDConfigure(1).lockCD));
        tank.ReplaceSkillType(SkillTypeEnum.none);
        tank.ReplaceSkillPutDown(SkillPutDownType.None);
        tank.ReplaceFirePutDown(FirePutDownEnum.none);
        tank.ReplaceTankCanFire(true);
        // Clearing NoHealth raises a replaced event that collects the tank again, but Filter
        // rejects it because the value is now false.
        tank.ReplaceNoHealth(false);

        // The character GameObject, the AI target transform and the Position component are all
        // moved to the same random point so they stay in step.
        Vector3 position = RangomPosition.getRandomPosition(80, 80, 2.5f, 5f);
        tank.characterMove.value.gameObject.gameObject.transform.position = position;
        tank.aITarget.targetT.position = position;
        tank.ReplacePosition(position);

        // The AI level is text of the form prefix_number, and the part after the first underscore
        // must parse as an integer. Numbers up to 4 go up by one, so X_2 becomes X_3 and X_5 stays
        // X_5.
        string aiLevel = tank.aIConfigure.level;
        string[] levelStr = aiLevel.Split('_');
        int index = int.Parse(levelStr[1]);
        if (index <=4)
        {
            index = index + 1;
        }
        aiLevel = levelStr[0] +"_"+index;
        // Every AI setting is looked up with the new aiLevel, so each MyInfoData AI table needs an
        // entry for it. The tick value is kept, and the time values are converted to frames.
        tank.ReplaceAIConfigure(
            tank.aIConfigure.tick,
            1,
            aiLevel,
            float.Parse(MyInfoData.getAIAreaConfigure(aiLevel).Radius),
            0,
            float.Parse(MyInfoData.getAIFollowAttackConfigure(aiLevel).time) * FPSCtrl.FPS,
            float.Parse(MyInfoData.getAIFindBlood(aiLevel).health),
            float.Parse(MyInfoData.getAIEscapeConfigure(aiLevel).distance),
            bool.Parse(MyInfoData.getAIInfoConfigure(aiLevel).findExp),
            bool.Parse(MyInfoData.getAIInfoConfigure(aiLevel).useSkill),
            float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dLockTime) *FPSCtrl.FPS,
            float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dLockTime) * FPSCtrl.FPS,
            -1,
            float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dEscapeTime) * FPSCtrl.FPS,
            float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dEscapeTime) * FPSCtrl.FPS,
            -1,
            float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dFollowTime) * FPSCtrl.FPS,
            float.Parse(MyInfoData.getAIDelayedLockTimeConfigure(aiLevel).dFollowTime) * FPSCtrl.FPS,
            -1,
            float.Parse(MyInfoData.getAIHurtConfigure(aiLevel).value));
        // Overrides the level 1 set above with the level from getLevelExp, then fills current
        // health up to the Health set earlier.
        tank.ReplaceLevel(_level);
        tank.ReplaceCurrentExp(_exp);
        tank.ReplaceCurrentHealth(tank.health.Health);
    }

    /// <summary>
    /// 获得当前等级以及经验
    /// </summary>
    private void getLevelExp(int level, int exp, out int _level, out int _exp)
    {
        // Sums the experience behind the given level plus the current exp, keeps 75% (truncated)
        // and rebuilds the level from that total. Thresholds grow cumulatively: they start at 100,
        // and step i adds getLevelData(i).Exp. With table Exp 50 for levels 1 and 2, level 3 with
        // exp 50 totals 150 + 200 + 50 = 400 and keeps 300. Since 300 >= 150 the level becomes 2
        // with 150 left, and 150 < 200 stops the loop. The result never exceeds the input level,
        // and level 1 just keeps 75% of exp (10 becomes 7).
        _level = 1;
        _exp = 0;

        // 原始等级加上当前经验值
        int _ExpIndex = 100;
        for (int i = 1; i < level; i++)
        {
            var item = MyInfoData.getLevelData(i);
            _ExpIndex += int.Parse(item.Exp);
            _exp += _ExpIndex;
        }
        _exp += exp;
        _exp = (int)(_exp *0.75f);

        // 获得等级和经验
        _ExpIndex = 100;
        for (int i = 1; i < level; i++)
        {
            var item = MyInfoData.getLevelData(i);
            _ExpIndex += int.Parse(item.Exp);
            if(_exp >= _ExpIndex)
            {
                _level++;
                _exp -= _ExpIndex;
            }
            else
            {
                break;
            }
        }
    }


}
