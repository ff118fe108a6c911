using Entitas;
using UnityEngine;

//射击碰撞组件
[Game]
public class HitComponent : IComponent
{

}
