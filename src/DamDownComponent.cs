/*
 * Game-context component holding a single float value.
 */
using Entitas;
using UnityEngine;

// 伤害递减
[Game]
public class DamDownComponent : IComponent
{
    public float value;
}
