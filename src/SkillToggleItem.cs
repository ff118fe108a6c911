/*
 * Each item shows its skill name in the current language and, when picked, broadcasts itself. All
 * items share TankUIEvent.evtSetToggleInteractable, so one pick locks every toggle through the
 * same event they all listen to, and a later Invoke(true) unlocks and clears them. setSkillInfo
 * must run before a pick, because celectSkill sends the stored skillName and level.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One offered skill in the in-game skill choice, on a Toggle. Switching it on sends the choice
/// through TankUIEvent.evtCelectSkill and locks every toggle until the next offer has finished
/// showing.
/// </summary>
public class SkillToggleItem : MonoBehaviour
{
    public Image skillImage;
    public Text skillText;

    private Toggle toggle;
    private string skillName;
    private int level;

    void Awake()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(celectSkill);
        TankUIEvent.evtSetToggleInteractable.AddListener(setInteractable);
    }

    void OnDestroy()
    {
        // Removing the listener stops the shared static event from calling setInteractable on a
        // destroyed item.
        TankUIEvent.evtSetToggleInteractable.RemoveListener(setInteractable);
    }

    /// <summary>
    /// id is the text id of the skill's name.
    /// </summary>
    public void setSkillInfo(string skillName, Sprite icon, int level, string id)
    {
        this.skillName = skillName;
        this.level = level;
        skillImage.sprite = icon;
        TextConfig text = MyInfoData.getTextConfigure(id);
        // A language outside these nine cases leaves skillText as it was.
        switch (GlobalPersistanceData.GetCurrentLanguage())
        {
            case GlobalPersistanceData.Language.CNSimple: skillText.text = text.CNSimple; break;
            case GlobalPersistanceData.Language.CNTrad: skillText.text = text.CNTrad; break;
            case GlobalPersistanceData.Language.English: skillText.text = text.English; break;
            case GlobalPersistanceData.Language.Japanese: skillText.text = text.Japanese; break;
            case GlobalPersistanceData.Language.German: skillText.text = text.German; break;
            case GlobalPersistanceData.Language.Swedish: skillText.text = text.Swedish; break;
            case GlobalPersistanceData.Language.Korean: skillText.text = text.Korean; break;
            case GlobalPersistanceData.Language.Danish: skillText.text = text.Danish; break;
            case GlobalPersistanceData.Language.Thai: skillText.text = text.Thai; break;
        }
    }

    void celectSkill(bool isOn)
    {
        // Changes while locked are dropped, and so is isOn turning false, so clearing a toggle
        // never sends a choice.
        if (isOn && toggle.interactable)
        {
            // The lock goes out before the choice, so every toggle, this one included, is locked
            // while the choice is handled.
            TankUIEvent.evtSetToggleInteractable.Invoke(false);
            TankUIEvent.evtCelectSkill.Invoke(skillName, level);
        }
    }

    void setInteractable(bool interactable)
    {
        toggle.interactable = interactable;
        if (interactable)
        {
            // This fires celectSkill(false), which does nothing, so the next offer starts with no
            // toggle on.
            toggle.isOn = false;
        }
    }
}
