/*
 * Game component holding a base AttackSpeed and a separate AttackSpeedBuff value.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class MoreAttackSpeedComponent:IComponent
{
	public float AttackSpeed;
	public float AttackSpeedBuff;
}
