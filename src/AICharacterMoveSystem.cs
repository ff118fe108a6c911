/*
 * Copies each AI character's scene transform onto the tank entity with the same ID, so the tank's
 * Position and Rotation follow the character object. Initialize must run before Execute, because
 * it creates both groups that Execute walks.
 */
using Entitas;
using UnityEngine;

public class AICharacterMoveSystem : IInitializeSystem, IExecuteSystem
{
    Contexts ctx;

    IGroup<GameEntity> aiTanks;
    IGroup<GameEntity> aiCharacters;
    Vector3 position = Vector3.zero;

    public AICharacterMoveSystem(Contexts ctx)
    {
        this.ctx = ctx;
    }

    public void Initialize()
    {
        aiTanks = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Tank));
        aiCharacters = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.AI, GameMatcher.Character));
    }

    public void Execute()
    {
        foreach (var character in aiCharacters.GetEntities())
        {
            foreach (var tank in aiTanks.GetEntities())
            {
                if (tank.iD.ID == character.iD.ID)
                {
                    position = character.gameObject.gameObject.transform.position;
                    // The height is flattened to zero before comparing, so vertical movement alone
                    // never causes a replace.
                    position.y = 0f;
                    // Moves under 0.025 units are ignored, so small jitter does not replace
                    // Position and Rotation every frame.
                    if (Vector3.Distance(position, tank.position.position) >= 0.025f)
                    {
                        tank.ReplacePosition(position);
                        tank.ReplaceRotation(character.gameObject.gameObject.transform.rotation);
                    }
                }
            }
        }
    }
}
