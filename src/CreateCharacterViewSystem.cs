using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Gives each tank's character entity its mover: the "TankCharacter" prefab (CharacterController,
/// TankCharacterCtrl, and AIPath/Seeker that TankCharacterCtrl keeps for AI only) at the spawn
/// position, linked, as the character's GameObject. The tank's fire input (InputFire + InputID,
/// read by InputSystem) is created with it.
/// </summary>
public class CreateCharacterViewSystem : ReactiveSystem<GameEntity>
{
    private readonly InputContext inputctx;

    GameObject character = Resources.Load<GameObject>("TankCharacter");

    public CreateCharacterViewSystem(Contexts ctx) : base(ctx.game)
    {
        inputctx = ctx.input;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var item in entities)
        {
            GameObject go = GameObject.Instantiate(character, item.position.position, Quaternion.identity);
            go.GetComponent<TankCharacterCtrl>().ID = item.iD.ID;
            go.LinkEntity(item);
            item.AddGameObject(go);

            InputEntity fire = inputctx.CreateEntity();
            fire.isInputFire = true;
            fire.AddInputID(item.iD.ID);
            fire.AddPutDownOn(false);
            fire.AddCoolDown(0);
        }
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasID && !entity.hasGameObject;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Character, GameMatcher.Position));
    }
}
