/*
 * Counts down timed prop effects once per Execute call. Grass with a HoldOnTime is flagged for
 * destruction when its time runs out, and mines with a GameObject are told to explode. Tank
 * brambles and attack-speed skills are removed when their holdOnTime reaches zero. The groups are
 * built once in the constructor and stay live. Each loop walks the array returned by GetEntities,
 * so removing components during a loop does not change the array being walked.
 */
using Entitas;
using UnityEngine;

public class PropSkillSystem : IInitializeSystem, IExecuteSystem
{
    IGroup<GameEntity> grasss;
    IGroup<GameEntity> mine;
    IGroup<GameEntity> tankBrambles;
    IGroup<GameEntity> tankMoreAttack;

    public PropSkillSystem(Contexts ctx)
    {
        grasss = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.GrassP, GameMatcher.GameObject));
        mine = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Mine, GameMatcher.GameObject));
        tankBrambles = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.BramblesPropSkill));
        tankMoreAttack = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.MoreAttackPropSkill));
    }

    public void Execute()
    {
        foreach (GameEntity grass in grasss.GetEntities())
        {
            if (grass.hasHoldOnTime)
            {
                // The value is decremented in place and then passed to Replace. A grass with value
                // 3 reads 2 after this line and is flagged for destruction on the third call.
                grass.ReplaceHoldOnTime(grass.holdOnTime.value -= 1);
                if (grass.holdOnTime.value <= 0)
                {
                    grass.isDestroy = true;
                }
            }
        }

        foreach (GameEntity m in mine.GetEntities())
        {
            if (m.hasHoldOnTime)
            {
                // Unlike grass, the mine's value is changed in place without a Replace call.
                m.holdOnTime.value--;
                if (m.holdOnTime.value <= 0)
                {
                    m.gameObject.gameObject.GetComponent<MineCtrl>().Bomb();
                }
            }
        }

        foreach (GameEntity t in tankBrambles.GetEntities())
        {
            if (t.bramblesPropSkill.isOn)
            {
                t.bramblesPropSkill.holdOnTime--;
                if (t.bramblesPropSkill.holdOnTime <= 0)
                {
                    t.RemoveBramblesPropSkill();
                }
            }
        }

        foreach (GameEntity t in tankMoreAttack.GetEntities())
        {
            if (t.moreAttackPropSkill.isOn)
            {
                t.moreAttackPropSkill.holdOnTime--;
                if (t.moreAttackPropSkill.holdOnTime <= 0)
                {
                    // The bonus second value is reset to 0 before the skill is removed, which
                    // undoes what MoreAttackSkillSystem set. The base first value is kept.
                    t.ReplaceMoreAttackSpeed(t.moreAttackSpeed.AttackSpeed, 0);
                    t.RemoveMoreAttackPropSkill();
                }
            }
        }
    }

    public void Initialize()
    {

    }
}
