using Entitas;
using PathologicalGames;

/// <summary>
/// At the end of the frame, returns the views of pooled entities flagged Destroy to pool "p".
/// Other Destroy entities that carry a GameObject (explosions) hold the loaded prefab itself, which
/// stays.
/// </summary>
public class CleanGameObjectSystem : ICleanupSystem
{
    private IGroup<GameEntity> group;

    public CleanGameObjectSystem(Contexts ctx)
    {
        group = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Destroy, GameMatcher.GameObject, GameMatcher.PoolManager));
    }

    public void Cleanup()
    {
        foreach (var e in group.GetEntities())
        {
            PoolManager.Pools["p"].Despawn(e.gameObject.gameObject.transform);
        }
    }
}

/// <summary>
/// Destroys the entities flagged Destroy, after every system has seen them this frame.
/// </summary>
public class CleanGameEntitySystem : ICleanupSystem
{
    private IGroup<GameEntity> group;

    public CleanGameEntitySystem(Contexts ctx)
    {
        group = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Destroy));
    }

    public void Cleanup()
    {
        foreach (var e in group.GetEntities())
        {
            e.Destroy();
        }
    }
}

/// <summary>
/// Destroys the one-frame input entities: the upgrade choices (UpSkill) once UpSkillSystem has
/// applied them. The unique and per-tank inputs stay.
/// </summary>
public class CleanInputEntitySystem : ICleanupSystem
{
    private IGroup<InputEntity> group;

    public CleanInputEntitySystem(Contexts ctx)
    {
        group = ctx.input.GetGroup(InputMatcher.AllOf(InputMatcher.UpSkill));
    }

    public void Cleanup()
    {
        foreach (var e in group.GetEntities())
        {
            e.Destroy();
        }
    }
}
