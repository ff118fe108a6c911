/*
 * Holds one float with an entity's present movement speed.
 */
using Entitas;
using UnityEngine;

// 當前的速度
[Game]
public class CurrentSpeedComponent : IComponent
{
    public float currentSpeed;
}
