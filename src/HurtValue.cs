/*
 * Damage amount, set on hit entities after distance falloff and crit.
 */
using Entitas;
using UnityEngine;

//伤害值
[Game]
public class HurtValue : IComponent {
    public float hurtValue;
}
