/*
 * Game-context component that links two game entities, stored as prop and other.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class CollisionComponent:IComponent
{

	public GameEntity prop;
	public GameEntity other;
}
