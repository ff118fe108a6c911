using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// An AI tank hurt by a tank lets that tank be seen by it for RendererTimeConfigure.time seconds,
/// even in grass: its RenderTime names the attacker and restarts the time.
/// </summary>
public class RendererTimeSystem : ReactiveSystem<GameEntity>
{
    public RendererTimeSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var ai in entities)
        {
            RendererObject renderer = new RendererObject();
            renderer.isRenderer = true;
            renderer.id = ai.hurtByWho.id;
            renderer.tick = float.Parse(MyInfoData.getRendererTimeConfigure().time) * FPSCtrl.FPS;
            ai.ReplaceRenderTime(renderer);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasHurtByWho;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AI, GameMatcher.HurtByWho));
    }
}

/// <summary>
/// Counts each RenderTime down one frame per run, in place; at zero the attacker is hidden again.
/// </summary>
public class RendererTimeCoolDownSystem : IExecuteSystem
{
    private IGroup<GameEntity> group;

    public RendererTimeCoolDownSystem(Contexts ctx)
    {
        group = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.RenderTime));
    }

    public void Execute()
    {
        foreach (var item in group.GetEntities())
        {
            RendererObject renderer = item.renderTime.renderers;
            if (renderer.isRenderer)
            {
                renderer.tick--;
                if (renderer.tick <= 0)
                {
                    renderer.isRenderer = false;
                }
            }
        }
    }
}

/// <summary>
/// Shows or hides a tank's view (every Renderer under it) as its Render says, so tanks hidden in
/// grass by GrassSystem disappear from the screen.
/// </summary>
public class MyViewRendererSystem : ReactiveSystem<GameEntity>
{
    public MyViewRendererSystem(Contexts ctx) : base(ctx.game)
    {
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var tank in entities)
        {
            foreach (Renderer renderer in tank.gameObject.gameObject.GetComponentsInChildren<Renderer>())
            {
                renderer.enabled = tank.render.isRender;
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasRender && entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Render, GameMatcher.GameObject));
    }
}
