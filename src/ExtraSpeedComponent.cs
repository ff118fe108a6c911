using Entitas;
using UnityEngine;

// 額外的坦克速度
[Game]
public class ExtraSpeedComponent : IComponent
{
    // 升級獲得
    public float extraSpeed;
    // 等級獲得的速度
    public float levelSpeed;
    // 技能倍率
    public float percent;
}
