/*
 * Game-context components that tie an entity to its Unity view: a prefab name, the spawned
 * GameObject, and position, rotation and scale. The field-less classes are flags that mark an
 * entity by their presence alone.
 */
using Entitas;
using UnityEngine;

[Game]
public class PrefabComponent : IComponent
{
    public string prefabName;
}

[Game]
public class GameObjectComponent : IComponent
{
    public GameObject gameObject;
}

[Game]
public class PositionComponent : IComponent
{
    public Vector3 position;
}

[Game]
public class RotationComponent : IComponent
{
    public Quaternion rotation;
}

[Game]
public class ScaleComponent : IComponent
{
    public Vector3 scale;
}

[Game]
public class PoolManagerComponent : IComponent
{
}

[Game]
public class Destroy : IComponent
{
}

[Game]
public class IsPlayEffectComponent : IComponent
{
}

[Game]
public class TankBrokenEffectComponent : IComponent
{
}
