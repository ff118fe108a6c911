/*
 * Map marks the built map; NextMap together with Num asks CreateMapEntitySystem for one.
 */
using Entitas;

[Game]
public class Map : IComponent
{
}

[Game]
public class NextMap : IComponent
{
}

[Game]
public class NumComponent : IComponent
{
    public int num;
}
