/*
 * Two reactive systems drive every Camera-tagged entity from the player's own tank, the one whose
 * ID equals MyInfoData.ID: one copies that tank's Position to each camera whenever it changes, the
 * other sets each camera's CameraDistance from the tank's Level.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Keeps the camera entity on the player's tank: CameraCtrl follows the camera's Position.
/// </summary>
public class MoveCameraSystem : ReactiveSystem<GameEntity>
{
    private IGroup<GameEntity> cameras;

    public MoveCameraSystem(Contexts ctx) : base(ctx.game)
    {
        cameras = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var camera in cameras.GetEntities())
        {
            // Filter lets only the player's tank through, so entities[0] is that tank.
            camera.ReplacePosition(entities[0].position.position);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        // hasID is tested first, so tanks without an ID are skipped rather than read.
        return entity.hasID && entity.iD.ID == MyInfoData.ID && entity.hasPosition;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position));
    }
}

/// <summary>
/// Raises the camera as the player levels up: CameraDistance is CameraConfigure minValue plus A per
/// level above 1, at most maxValue.
/// </summary>
public class MoveYCameraSystem : ReactiveSystem<GameEntity>
{
    private IGroup<GameEntity> cameras;

    public MoveYCameraSystem(Contexts ctx) : base(ctx.game)
    {
        cameras = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera));
    }

    protected override void Execute(List<GameEntity> entities)
    {
        CameraConfigure config = MyInfoData.getCameraConfigure();
        // Config values are text parsed on each run; with minValue 10, A 2 and maxValue 20, level
        // 4 gives 10+2*3=16 and level 8 gives 24, capped to 20.
        float distance = Mathf.Min(float.Parse(config.minValue) + float.Parse(config.A) * (entities[0].level.Level - 1), float.Parse(config.maxValue));
        foreach (var camera in cameras.GetEntities())
        {
            camera.ReplaceCameraDistance(distance);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasID && entity.iD.ID == MyInfoData.ID && entity.hasLevel;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Level));
    }
}
