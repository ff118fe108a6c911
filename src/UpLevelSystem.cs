using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// On a tank's new level: the exp threshold becomes 100 plus the LogicData Exp of rows 1..level
/// (the sum GameCtrl and NoHealthSystem walk back), and the growth of Health and Attack from the
/// level the old threshold stands for (1 after a spawn, revive or respawn) to the new one, between
/// LogicData rows from-1 and level-1 (times the skin), is added, the health gained also being
/// healed. During the revive buff the attack gained is buffed too, as ReviveCoolDownSystem divides
/// the whole attack by the buff when it ends.
/// </summary>
public class UpLevelSystem : ReactiveSystem<GameEntity>
{
    public UpLevelSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            int level = tank.level.Level;
            int from = 1;
            int exp = 100;
            for (int i = 1; i <= level; i++)
            {
                exp += int.Parse(MyInfoData.getLevelData(i).Exp);
                if (exp <= tank.exp.Exp)
                {
                    from = i;
                }
            }
            tank.ReplaceExp(exp);

            if (level > from)
            {
                LogicData now = MyInfoData.getLevelData(level - 1);
                LogicData last = MyInfoData.getLevelData(from - 1);
                TankSkinConfigure skin = MyInfoData.getTankSkinConfigure(tank.tankSkinID.tankSkinID);
                float health = (float.Parse(now.Health) - float.Parse(last.Health)) * float.Parse(skin.Health);
                float buff = tank.hasRevive ? tank.revive.attackBuff : 1;
                tank.ReplaceHealth(tank.health.Health + health);
                tank.ReplaceAttack(tank.attack.attack + (float.Parse(now.Attack) - float.Parse(last.Attack)) * float.Parse(skin.Attack) * buff);
                addUpdateHealth(tank, health, UpdateHealthType.upLevelAddHealth, 0);
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasLevel && entity.hasHealth;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Level));
    }

    /// <summary>
    /// Appends one change to the tank's pending health list, keeping the entries already queued.
    /// </summary>
    public static void addUpdateHealth(GameEntity tank, float health, UpdateHealthType type, int attackID)
    {
        List<UpdateHealthObject> list = tank.hasUpdateHealth && tank.updateHealth.updateHealthList != null
            ? tank.updateHealth.updateHealthList : new List<UpdateHealthObject>();
        UpdateHealthObject uho = new UpdateHealthObject();
        uho.health = health;
        uho.updateType = type;
        uho.attackID = attackID;
        list.Add(uho);
        tank.ReplaceUpdateHealth(list);
    }
}

/// <summary>
/// An AI tank that reaches a level with upgrades takes one of getRandomSkill(level) at random,
/// applied as UpSkillSystem applies the player's choice.
/// </summary>
public class AIUpLevelSystem : ReactiveSystem<GameEntity>
{
    public AIUpLevelSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var ai in entities)
        {
            List<string> skills = MyInfoData.getRandomSkill(ai.level.Level);
            UpSkillSystem.upSkill(ai, (SkillType)System.Enum.Parse(typeof(SkillType), skills[Random.Range(0, skills.Count)]));
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // An AI takes no upgrade at level 1, where every tank starts.
        return entity.hasLevel && entity.level.Level >= 2;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Tank, GameMatcher.Level));
    }
}
