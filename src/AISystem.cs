using Entitas;

/// <summary>
/// Placeholder step of the AI: the choices are made by AIUpdateSystem, the movement by
/// TankCharacterCtrl (A*) and AICharacterMoveSystem, the upgrades by AIUpLevelSystem, so nothing in
/// the code is left for it to do.
/// </summary>
public class AISystem : ISystem
{
    public AISystem(Contexts ctx)
    {
    }
}
