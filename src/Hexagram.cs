using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's stat chart of the tank being previewed: one bar per corner, each showing the
/// skin's multiplier for that stat (1 = half full). Awake sets instance, so it must wake before
/// the tank buttons start.
/// </summary>
public class Hexagram : MonoBehaviour
{
    public static Hexagram instance;

    public Slider HealthSlider;
    public Slider AttackSlider;
    public Slider MoveSpeedSlider;
    public Slider AttackSpeedSlider;
    public Slider ShootRangeSlider;
    public Slider ShellSpeedSlider;

    void Awake()
    {
        instance = this;
    }

    public void ShowTankProperty(int tankId)
    {
        TankSkinConfigure skin = MyInfoData.getTankSkinConfigure(tankId.ToString());
        HealthSlider.value = float.Parse(skin.Health) / 2f;
        AttackSlider.value = float.Parse(skin.Attack) / 2f;
        MoveSpeedSlider.value = float.Parse(skin.MoveSpeed) / 2f;
        // A smaller AttackSpeed (seconds between shots) is a faster fire rate.
        AttackSpeedSlider.value = 1f / float.Parse(skin.AttackSpeed) / 2f;
        ShootRangeSlider.value = float.Parse(skin.ShootRange) / 2f;
        ShellSpeedSlider.value = float.Parse(skin.ShellSpeed) / 2f;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
