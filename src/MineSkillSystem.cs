/*
 * Lays mines from a tank's MinePropSkill. Each time the collector fires for a tank whose skill
 * isOn, one mine entity is created at the tank's position and tagged with the tank's ID and name.
 * The skill's charge count then drops by one.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class MineSkillSystem : ReactiveSystem<GameEntity>
{
    private Contexts ctx;
    GameObject mine = Resources.Load<GameObject>(string.Empty);

    public MineSkillSystem(Contexts ctx) : base(ctx.game)
    {
        this.ctx = ctx;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            // With a count of 2, the first trigger leaves 1 and keeps the skill, and the second
            // leaves 0 and removes it.
            e.minePropSkill.count--;

            GameEntity mine = ctx.game.CreateEntity();
            mine.isMine = true;
            // The mine copies the skill's HoldOnTime. PropSkillSystem counts this down on each
            // Execute once the mine has a GameObject.
            mine.AddHoldOnTime(e.minePropSkill.HoldOnTime);
            mine.AddPosition(e.position.position);
            mine.AddID(e.iD.ID);
            mine.AddName(e.name.name);
            mine.AddMineValue(e.minePropSkill.hurt,e.minePropSkill.r);
            mine.isPoolManager = true;

            if (e.minePropSkill.count <= 0)
            {
                e.RemoveMinePropSkill();
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.minePropSkill.isOn;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.Tank,
            GameMatcher.MinePropSkill
            ));
    }
}
