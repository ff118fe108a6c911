/*
 * Copies the local player's fire cooldown and press state onto the unique fire-button input entity
 * on every frame. Initialize creates that entity with PutDownOn false and CoolDown 0, so it must
 * run before Execute. Execute then scans InputFire entities and copies the first one whose inputID
 * equals MyInfoData.ID.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FireButtonSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext ctx;
    readonly GameContext gamectx;

    InputEntity FireButtonEntity;
    Button fireBtn;
    private IGroup<GameEntity> gameEntities;
    private IGroup<InputEntity> inputEntity;

    public FireButtonSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
        this.gamectx = ctx.game;

        gameEntities = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AttackSpeed));
        inputEntity = this.ctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputFire));
    }

    public void Initialize()
    {
        ctx.isFireButton = true;
        // The fireButtonEntity accessor finds the entity through the flag set just above, so the
        // flag must be set first.
        FireButtonEntity = ctx.fireButtonEntity;
        FireButtonEntity.AddPutDownOn(false);
        FireButtonEntity.AddCoolDown(0);
    }


    public void Execute()
    {
        foreach (InputEntity entity in inputEntity.GetEntities())
        {
            // If no fire entity matches the local ID, the button keeps its previous values.
            if (entity.inputID.id == MyInfoData.ID)
            {
                FireButtonEntity.ReplaceCoolDown(entity.coolDown.tick);
                FireButtonEntity.ReplacePutDownOn(entity.putDownOn.isTrue);
                break;
            }
        }
    }
}
