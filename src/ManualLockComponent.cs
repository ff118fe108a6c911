/*
 * Declares the unique manual-lock flag, the locked target entity and the clicked ground-position
 * components.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Input,Unique]
public class ManualLockComponent:IComponent
{

}

[Input]
public class IsLockComponent: IComponent
{
    public GameEntity entity;
}

[Input]
public class IsLockNullComponent : IComponent
{
    public Vector3 targetPos;
}
