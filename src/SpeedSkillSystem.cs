/*
 * Declares Entitas game components used by the tank, lock and shell systems. Field-less ones
 * become boolean flags, such as isTankLock.
 */
using Entitas;
using UnityEngine;
[GameAttribute]
public class LockFireComponent : IComponent
{
    public bool fire;
    public Vector3 position;
}

[GameAttribute]
public class LockTargetComponent :IComponent
{
    /// <summary>
    /// This is the currently locked entity; LockTargetSystem moves later into it once the lock
    /// timer runs out.
    /// </summary>
    public GameEntity now;
    public GameEntity later;
}

[GameAttribute]
public class ScoreComponent : IComponent
{
    public int score;
}

[GameAttribute]
public class TankCanFireComponent : IComponent
{
    public bool canFire;
}

[GameAttribute]
public class TankComponent:IComponent
{

}

[GameAttribute]
public class TankLockAreaComponent : IComponent
{
    public float value;
}

[GameAttribute]
public class TankLockComponent : IComponent
{

}

[GameAttribute]
public class TankLockedComponent : IComponent
{

}

[GameAttribute]
public class TankManualLockComponent : IComponent
{

}

[GameAttribute]
public class TankLockDistComponent:IComponent
{
    public float dist;
}

[GameAttribute]
public class TankLockTimerComponent:IComponent
{
    /// <summary>
    /// Seconds left before a pending target switch, counted down one frame at a time by
    /// LockTargetSystem.
    /// </summary>
    public float timer;
}

[GameAttribute]
public class TankPowerComponent : IComponent
{
    public float power;
}
