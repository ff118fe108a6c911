/*
 * Per-tank queue of health changes, each with amount, type and attacker ID, drained by
 * UpdateCurrentHealthSystem.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class UpdateHealthComponent : IComponent {
    public List<UpdateHealthObject> updateHealthList;
}
public class UpdateHealthObject
{
    public float health;
    public UpdateHealthType updateType;
    public int attackID;
}
