/*
 * Game-context component holding a single float count value.
 */
using Entitas;
using UnityEngine;

[Game]
public class OutputCountComponent : IComponent {
    public float value;//伤害弹药数量
}
