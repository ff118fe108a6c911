/*
 * Game-context component holding one float range value for an entity.
 */
using Entitas;
using UnityEngine;

[Game]
public class HurtRange : IComponent
{
    public float hurtRange;
}
