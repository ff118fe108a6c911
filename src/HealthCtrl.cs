using Entitas;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Health bar over a tank, on TankUICtrl's TankUIPrefab. The slider shows current health over
/// max health of the tank with the ID given to SetID; a new tank starts full.
/// </summary>
public class HealthCtrl : MonoBehaviour
{
    public Slider healthSlider;

    private int id;

    public void SetID(int id)
    {
        this.id = id;
        healthSlider.value = 1;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Health, GameMatcher.CurrentHealth)).OnEntityUpdated += updateHealth;
    }

    void updateHealth(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.ID == id)
        {
            healthSlider.value = entity.currentHealth.currentHealth / entity.health.Health;
        }
    }

    void OnDestroy()
    {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Health, GameMatcher.CurrentHealth)).OnEntityUpdated -= updateHealth;
    }
}
