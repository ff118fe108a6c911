using Entitas;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Name label over a tank, on TankUICtrl's TankNamePrefab. SetID runs before the tank's name is
/// added, so the label also takes the name when it arrives.
/// </summary>
public class TankNameCtrl : MonoBehaviour
{
    public Text nameText;

    private int id;

    public void SetID(int id, GameEntity e)
    {
        this.id = id;
        if (e.hasName)
        {
            nameText.text = e.name.name;
        }
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Name)).OnEntityAdded += setName;
    }

    void setName(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        if (entity.iD.ID == id)
        {
            nameText.text = entity.name.name;
        }
    }

    void OnDestroy()
    {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Name)).OnEntityAdded -= setName;
    }
}
