/*
 * Registers this object as a wood entity with 1000 health. A UI slider shows its current health as
 * a fraction of that maximum and updates whenever a current-health component changes.
 */
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class TestwoodCtrl : MonoBehaviour
{
    private GameContext gamectx;

    private GameEntity entity;

    public int id = 1000;

    public Slider healthSlider;
    // Use this for initialization
    void Start()
    {
        gamectx = Contexts.sharedInstance.game;
        entity = gamectx.CreateEntity();
        gameObject.LinkEntity(entity);
        entity.AddHealth(1000f);
        entity.AddID(id);
        entity.AddPrefab("wood");
        entity.AddRotation(Quaternion.identity);
        entity.AddPosition(transform.position);
        entity.AddCurrentHealth(1000f);

        // The group fires for every entity with CurrentHealth, so updateHealth filters on this
        // object's id.
        gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentHealth)).OnEntityUpdated += updateHealth;

        // The slider is aligned with the camera only once. Later camera turns do not rotate it.
        healthSlider.transform.rotation = Camera.main.transform.rotation;
    }
    void updateHealth(IGroup< GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if(entity.iD.ID == id)
        {
            // Fraction of maximum health, for example 250 / 1000 = 0.25.
            healthSlider.value = entity.currentHealth.currentHealth / entity.health.Health;
        }
    }
    private void OnDestroy()
    {
        // Removes the handler so that later health changes do not update a destroyed object.
        gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentHealth)).OnEntityUpdated -= updateHealth;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
