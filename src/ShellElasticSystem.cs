/*
 * Turns a shell around when it is flagged HitElastic. A ray along its forward axis finds the
 * nearest scene surface, and the incoming vector is mirrored about the surface normal. The result
 * is flattened to the ground plane and becomes the new Rotation before the flag is cleared. If the
 * ray hits nothing, the flag stays set.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ShellElasticSystem : ReactiveSystem<GameEntity>
{
    private readonly GameContext gamectx;
    RaycastHit hit;
    Ray ray;
    Vector3 incomingVec;
    Vector3 reflectVec;
    Vector3 reflectVecReal;

    public ShellElasticSystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {       
            ray = new Ray(entity.position.position, entity.gameObject.gameObject.transform.forward);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerCtrl.instance.SceneMask))
            {
                incomingVec = hit.point - entity.position.position;
                // Example: incoming (0,0,5) against normal (0,0,-1) reflects to (0,0,-5), which
                // reverses the shell.
                reflectVec = Vector3.Reflect(incomingVec, hit.normal);
                reflectVecReal = new Vector3(reflectVec.x, 0.0f, reflectVec.z);
                entity.ReplaceRotation(Quaternion.LookRotation(reflectVecReal.normalized));
                entity.isHitElastic = false;
            }
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.isHitElastic;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.Position, GameMatcher.Elastic, GameMatcher.HitElastic));
    }
}
