/*
 * Tank fire state: FireSystem.fire clears then sets Fire for each shot, and FireTime holds seconds
 * ForceShootInputSystem counts down.
 */
using Entitas;

[Game]
public class FireComponent : IComponent
{
}

[Game]
public class FireEffectComponent : IComponent
{
}

[Game]
public class FirePutDownComponent : IComponent
{
    public FirePutDownEnum putdown;
}

[Game]
public class FireSpeed : IComponent
{
    public float speed;
}

[Game]
public class FireTime : IComponent
{
    public float timer;
}
