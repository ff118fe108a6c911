using UnityEngine;
using UnityEngine.UI;
using Entitas;

/// <summary>
/// The skill button on the match HUD: a press sets the player's tank SkillPutDown to Down and the
/// release sets Up, which SkillInputSystem turns into the chosen skill. Before a skill is chosen the
/// button does nothing, and during the cool-down (the unique SkillButton input) a press does
/// nothing. SkillCDViewSystem writes the seconds left on CDText.
/// </summary>
public class SkillButtonCtrl : MonoBehaviour
{
    public static SkillButtonCtrl instance;

    public Text CDText;

    IGroup<GameEntity> tanks;

    void Awake()
    {
        instance = this;
        tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.SkillType, GameMatcher.SkillPutDown));
        UGUIEventListener.Get(gameObject).onDown += go => putDown(SkillPutDownType.Down);
        UGUIEventListener.Get(gameObject).onUp += go => putDown(SkillPutDownType.Up);
    }

    void putDown(SkillPutDownType type)
    {
        foreach (GameEntity tank in tanks.GetEntities())
        {
            if (tank.iD.ID != MyInfoData.ID || tank.skillType.skill == SkillTypeEnum.none)
            {
                continue;
            }
            if (type == SkillPutDownType.Up || Contexts.sharedInstance.input.skillButtonEntity.coolDown.tick <= 0)
            {
                tank.ReplaceSkillPutDown(type);
            }
        }
    }
}
