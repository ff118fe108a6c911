/*
 * Game-context components: a character tag and a reference to another GameEntity.
 */
using Entitas;

[Game]
public class CharacterComponent : IComponent
{
}

[Game]
public class CharacterMoveComponent : IComponent
{
    public GameEntity value;
}
