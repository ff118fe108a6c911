/*
 * Applies an attack-speed bonus when a tank gains or replaces MoreAttackPropSkill with isOn set.
 * The second MoreAttackSpeed value becomes the skill's AttackSpeed and the first is kept.
 * PropSkillSystem later resets the second value to 0.
 */
using System.Collections.Generic;
using Entitas;

public class MoreAttackSkillSystem : ReactiveSystem<GameEntity>
{
    public MoreAttackSkillSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            e.ReplaceMoreAttackSpeed(e.moreAttackSpeed.AttackSpeed, e.moreAttackPropSkill.AttackSpeed);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.moreAttackPropSkill.isOn;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.Tank,
            GameMatcher.MoreAttackPropSkill
            ));
    }
}
