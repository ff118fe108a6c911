/*
 * Game-context components for a tank's invincibility and revive buff, and the empty flags
 * Invincible and GameOver.
 */
using Entitas;

[Game]
public class InvincibleComponent : IComponent
{
}

[Game]
public class InvincibleTimeComponent : IComponent
{
    public float tick;
}

[Game]
public class ReviveComponent : IComponent
{
    public int cdTick;
    public float attackBuff;
    public float critBuff;
}

[Game]
public class GameOverComponent : IComponent
{
}
