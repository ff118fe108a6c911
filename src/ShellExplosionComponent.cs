/*
 * Flag on explosion entities, which the prefab system collects.
 */
using Entitas;
using UnityEngine;

[Game]
public class ShellExplosionComponent : IComponent {
}
