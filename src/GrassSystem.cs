/*
 * Decides which tanks are drawn as tanks move into and out of grass patches. Tanks collected with
 * an InGrass component reach Execute, which finds the local player's tank and compares grass ids,
 * treating id 0 as no patch, to switch each tank's Render flag. AI tanks are judged against the
 * local tank's patch; a non-AI tank entering a patch reveals every tank in it, and one outside
 * grass re-hides every other tank still in a patch.
 */
using UnityEngine;
using Entitas;
using System.Collections.Generic;

public class GrassSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gamectx;
    private IGroup<GameEntity> group;
    /// <summary>
    /// Cached local tank; it keeps the value from an earlier batch when the local tank is not in
    /// the current one.
    /// </summary>
    private GameEntity mytank;
    public GrassSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        group = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass));
        foreach (var item in entities)
        {
            if (item.iD.ID == MyInfoData.ID)
            {
                mytank = item;
                break;
            }
        }
        // Until the local tank has appeared in some batch, no Render flag is changed.
        if (mytank != null)
        {
            foreach (var item in entities)
            {
                if (item.isAI)
                {
                    // Example: local tank in patch 3; an AI in patch 3 or outside grass is shown,
                    // while one in patch 5 is hidden.
                    if (mytank.inGrass.id != 0)
                    {
                        if (item.inGrass.id == 0)
                        {
                            item.ReplaceRender(true);
                        }
                        else
                        {
                            if (item.inGrass.id == mytank.inGrass.id)
                            {
                                item.ReplaceRender(true);
                            }
                            else
                            {
                                item.ReplaceRender(false);
                            }
                        }
                    }
                    else
                    {
                        // Local tank outside grass: AI tanks inside any patch are hidden.
                        if (item.inGrass.id != 0)
                        {
                            item.ReplaceRender(false);
                        }
                        else
                        {
                            item.ReplaceRender(true);
                        }
                    }
                }
                else
                {
                    // A non-AI tank, the local one included, inside a patch makes every tank in
                    // that same patch visible.
                    if (item.inGrass.id != 0)
                    {
                        foreach (var tank in group.GetEntities())
                        {
                            if (tank.inGrass.id == item.inGrass.id)
                            {
                                tank.ReplaceRender(true);
                            }
                        }
                    }
                    else
                    {
                        // Every tank except the local one is shown when outside grass and hidden
                        // when in a patch; the local tank's own patch is not consulted here.
                        foreach (var tank in group.GetEntities())
                        {
                            if (tank.iD.ID == MyInfoData.ID)
                            {
                                continue;
                            }
                            if (tank.inGrass.id != 0)
                            {
                                tank.ReplaceRender(false);
                            }
                            else
                            {
                                tank.ReplaceRender(true);
                            }
                        }
                    }
                }
            }
        }
    }
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasInGrass;
    }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.InGrass));
    }
}
