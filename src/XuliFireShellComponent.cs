/*
 * Holds the xuliFireShell values copied from tank to shells, and the aixuliFireRandomTime frame
 * threshold for AI.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class xuliFireShellComponent : IComponent
{
    public int count;
    public int nowValue;
}


[Game]
public class aixuliFireRandomTimeComponent : IComponent
{
    public int value;
}
