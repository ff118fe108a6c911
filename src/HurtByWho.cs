/*
 * Killer name and ID; HealthSystem uses them for credit and game-over.
 */
using Entitas;
using UnityEngine;

//被什么伤害
[Game]
public class HurtByWho : IComponent {
    public string name;
    public int id;
}
