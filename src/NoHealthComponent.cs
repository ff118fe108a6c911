/*
 * Death flag: HealthSystem sets it true; NoHealthSystem respawns AI tanks.
 */
using Entitas;
using UnityEngine;

[Game]
public class NoHealthComponent : IComponent
{
    public bool noHealth;
}
