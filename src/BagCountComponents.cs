/*
 * Entitas game components holding a tank's magazine reload cooldown and its current round count.
 */
using Entitas;
using UnityEngine;

[GameAttribute]
public class BagCountCDComponent : IComponent
{
    public float cd;
}

[GameAttribute]
public class CurrentBagCountComponent : IComponent
{
    public int value;
}
