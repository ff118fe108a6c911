using Entitas;
using Entitas.CodeGeneration.Attributes;
/// <summary>
/// 演染組件
/// </summary>
[Game]
public class RenderComponent : IComponent
{
    //是否在演染
    public bool isRender;
}
/// <summary>
/// 在那個地圖上
/// </summary>
[Game]
public class InGrassComponent : IComponent
{
    //地圖的ID
    public int id;
}
/// <summary>
/// 攻击到有坦克时重启时间
/// </summary>
[Game]
public class RenderTimeComponent : IComponent
{
    /// <summary>
    /// Holds a reference, so changing fields on RendererObject does not raise a component replace.
    /// </summary>
    public RendererObject renderers;
}
/// <summary>
/// Plain class, not a component; it lives inside RenderTimeComponent.
/// </summary>
public class RendererObject
{
    public bool isRenderer;
    public int id;
    public float tick;
}
/// <summary>
/// 荆棘雪
/// </summary>
[Game]
public class SpikeweedComponent : IComponent
{
    //每被刺伤一次掉血量
    public float hp;
    //被刺伤的时间倒数
    public float timer;
}
