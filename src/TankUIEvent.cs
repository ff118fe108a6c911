using UnityEngine.Events;

/// <summary>
/// Static events of the in-game skill choice. Listeners must remove themselves before being
/// destroyed.
/// </summary>
public class TankUIEvent
{
    // A skill was chosen: skill name (a SkillType member) and the level it was offered for.
    public static EventCelectSkill evtCelectSkill = new EventCelectSkill();

    public static EventSetToggleInteractable evtSetToggleInteractable = new EventSetToggleInteractable();

    public class EventCelectSkill : UnityEvent<string, int>
    {

    }

    public class EventSetToggleInteractable : UnityEvent<bool>
    {

    }
}
