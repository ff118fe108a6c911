/*
 * Holds the GameObject a shell collided with; CreatHitEntitySystem reads it.
 */
using Entitas;
using UnityEngine;

[Game]
public class CreatHitComponent : IComponent {
    public GameObject other;
}
