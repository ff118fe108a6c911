/*
 * Offers the local player a choice of skills on each level-up and sends the chosen one to the
 * input context. Awake keeps only the instance that matches the device layout and subscribes it to
 * level changes and skill selections. UpLevel fills the toggles and slides them in through
 * UpSkillLevelView, and a selection creates an UpSkill entity. waitCelectSkillEvent then hides the
 * panel and offers the next unclaimed level if one is pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class UpSkillCtrl: UIBase
{

    public ToggleGroup toggleGroup;
    public Toggle[] toggles;
    public UpSkillImageClass[] upSkillImage;
    public PhoneType phoneType;

    private int myLevel;
    /// <summary>
    /// Level of the last skill chosen; every level above it, up to myLevel, is still owed a choice.
    /// </summary>
    private int currentSkillLevel;
    /// <summary>
    /// True for the 1.2 seconds after a choice, during which UpLevel makes no new offers.
    /// </summary>
    private bool waitCelect;

    /// <summary>
    /// Elapsed time of the running show or hide animation; both animations share it.
    /// </summary>
    private float mTime;

    private float localY;
    private float localX;

    private float time = 0.25f;
    private float moveY = 235;
    private float moveX = 260;

    /// <summary>
    /// On iPad, only the RIGHT instance stays active. It is anchored to the upper right, or to the
    /// upper left in left-handed mode, with its toggles pushed moveX to the side. On phones, only
    /// the non-RIGHT instance stays active. Only the active instance subscribes to selections and
    /// to Level updates.
    /// </summary>
    void Awake()
    {
        if (SceneCtrl.instance.ipad)
        {
            if(phoneType==PhoneType.RIGHT)
           {
               var rect = this.gameObject.GetComponent<RectTransform>();
               var canvasRect=toggleGroup.GetComponent<RectTransform>();
               setThisPosition(rect);
               float x=this.x;
               float y=this.y;

                if (!GlobalPersistanceData.Instance.UseLeftHanded)
                {
                    rect.anchorMin = new Vector2(1, 1);
                    rect.anchorMax = new Vector2(1, 1);
                    rect.pivot = new Vector2(1, 0.5f);
                    rect.anchoredPosition = new Vector2(x, y);

                    canvasRect.anchorMin = new Vector2(1, 0.5f);
                    canvasRect.anchorMax = new Vector2(1, 0.5f);
                    canvasRect.pivot = new Vector2(1, 0.5f);
                    canvasRect.anchoredPosition = new Vector2(moveX, 0);               
                }
                else
                {
                    rect.anchorMin = new Vector2(0, 1);
                    rect.anchorMax = new Vector2(0, 1);
                    rect.pivot = new Vector2(0, 0.5f);
                    rect.anchoredPosition = new Vector2(x, y);

                    canvasRect.anchorMin = new Vector2(0, 0.5f);
                    canvasRect.anchorMax = new Vector2(0, 0.5f);
                    canvasRect.pivot = new Vector2(0, 0.5f);
                    canvasRect.anchoredPosition = new Vector2(-moveX, 0);                  
                }

                TankUIEvent.evtCelectSkill.AddListener(celectSkillEvent);

                Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Level)).OnEntityUpdated += UpLevel;
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
        else
        {
           if(phoneType==PhoneType.RIGHT)
           {
               this.gameObject.SetActive(false);
           }
           else
           {
               TankUIEvent.evtCelectSkill.AddListener(celectSkillEvent);
               Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Level)).OnEntityUpdated += UpLevel;

           }

        }
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// The group handler is removed from a group fetched again, which relies on GetGroup returning
    /// the same cached group for an equal matcher.
    /// </summary>
    void OnDestroy()
    {
        TankUIEvent.evtCelectSkill.RemoveListener(celectSkillEvent);
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Level)).OnEntityUpdated -= UpLevel;
    }

    /// <summary>
    /// Reacts to Level changes on any entity, but acts only for the local player's.
    /// </summary>
    private void UpLevel(Entitas.IGroup<GameEntity> group, GameEntity entity, int index, Entitas.IComponent previousComponent, Entitas.IComponent newComponent)
    {
        if (entity.iD.ID == MyInfoData.ID)
        {
            if (entity.level.Level == 1)
            {
                // ***把上次點選Toggles紀錄清負，由等級一開始才會都能顯示
                currentSkillLevel = 0;
            }


            myLevel = entity.level.Level;

            // Offers a choice only when exactly one level is unclaimed and no choice is being
            // closed. Otherwise waitCelectSkillEvent offers the rest one by one after each choice.
            if (currentSkillLevel == myLevel - 1 && !waitCelect)
            {
                UpSkillLevelView(myLevel);
            }
        }
    }


    /// <summary>
    /// Shows one toggle per random skill name for the level, hides the rest, fills each visible
    /// toggle and slides the panel in. With four toggles and three names, toggles 0 to 2 are filled
    /// and toggle 3 is hidden.
    /// </summary>
    private void UpSkillLevelView(int level)
    {
        List<string> skillNames = MyInfoData.getRandomSkill(level);

        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < toggles.Length - skillNames.Count; i++)
        {
            toggles[toggles.Length - 1 - i].gameObject.SetActive(false);
        }

        for (int i = 0; i < skillNames.Count; i++)
        {
            // Each skill name needs a matching upSkillImage entry, because the lookup result is
            // used directly.
            toggles[i].transform.GetComponent<SkillToggleItem>().setSkillInfo(skillNames[i], getUpSkillSprite(skillNames[i]).upSkillImage, level,	getUpSkillSprite(skillNames[i]).id);
        }

        Show();
    }

    /// <summary>
    /// Marks the level as claimed, parses the name into a SkillType, and creates an input entity
    /// flagged UpSkill whose Skill component holds the level, the local ID and the type. Enum.Parse
    /// throws if the name is not a SkillType member.
    /// </summary>
    private void celectSkillEvent(string skill, int level)
    {
        currentSkillLevel = level;

        SkillType skillType = (SkillType)System.Enum.Parse(typeof(SkillType), skill);

        var entity = Contexts.sharedInstance.input.CreateEntity();
        entity.isUpSkill = true;
        entity.AddSkill(level, MyInfoData.ID, skillType);

        StartCoroutine(waitCelectSkillEvent());
        GA_Ctrl.Gameskillchoose(level,skill);
    }

    /// <summary>
    /// Hides the panel 0.2 seconds after a choice, then one second later offers the next level if
    /// any remain. At level 4 after choosing for level 2, 4 − 2 is 1 or more, so level 3 is
    /// offered.
    /// </summary>
    private IEnumerator waitCelectSkillEvent()
    {
        waitCelect = true;
        yield return new WaitForSeconds(0.2f);
        
        Hide();
        
        yield return new WaitForSeconds(1f);
        waitCelect = false;

        if (myLevel - currentSkillLevel >= 1)
            UpSkillLevelView(currentSkillLevel + 1);
    }


    /// <summary>
    /// ContextMenu adds Show and Hide to the component's Inspector menu.
    /// </summary>
    [ContextMenu("up")]
    void Show()
    {
        StartCoroutine("alphaRotine", true);

    }

    [ContextMenu("down")]
    void Hide()
    {
        StartCoroutine("alphaRotine", false);

    }

    /// <summary>
    /// Over 0.25 seconds, showing raises alpha from 0 to 1 while sliding the toggles in by moveY on
    /// phones or moveX on iPad, then makes them interactable. Hiding lowers alpha to 0, slides them
    /// out the same distance and then deactivates them.
    /// </summary>
    IEnumerator alphaRotine(bool up)
    {
        if (up)
        {
            if (SceneCtrl.instance.ipad)
            {
                if (!GlobalPersistanceData.Instance.UseLeftHanded)
                {
                    toggleGroup.gameObject.SetActive(true);
                    while (mTime < time)
                    {
                        mTime += Time.deltaTime;
                        if (mTime >= time)
                            mTime = time;
                
                        toggleGroup.GetComponent<CanvasGroup>().alpha = mTime / time;
                        // Right-handed iPad: x runs from 260 − localX at the start to −localX at
                        // the end.
                        toggleGroup.GetComponent<RectTransform>().localPosition = new Vector3( moveX -localX- (mTime / time) * moveX, 0, 0);
                        yield return null;
                    }                
                }
                else
                {
                    toggleGroup.gameObject.SetActive(true);
                    while (mTime < time)
                    {
                        mTime += Time.deltaTime;
                        if (mTime >= time)
                            mTime = time;
                
                        toggleGroup.GetComponent<CanvasGroup>().alpha = mTime / time;
                        // Left-handed iPad: x runs from localX − 260 to localX.
                        toggleGroup.GetComponent<RectTransform>().localPosition = new Vector3(localX-moveX + (mTime / time) * moveX, 0, 0);
                        yield return null;
                    }  
                }
            }
            else
            {
                toggleGroup.gameObject.SetActive(true);
                while (mTime < time)
                {
                    mTime += Time.deltaTime;
                    if (mTime >= time)
                        mTime = time;

                    toggleGroup.GetComponent<CanvasGroup>().alpha = mTime / time;
                    // Phones: y rises from localY − 235 to localY.
                    toggleGroup.GetComponent<RectTransform>().localPosition = new Vector3(0, localY-moveY+(mTime / time) * moveY, 0);

                    yield return null;
                }     
            }

            TankUIEvent.evtSetToggleInteractable.Invoke(true);
        }
        else
        {
            if (SceneCtrl.instance.ipad)
            {
                if (!GlobalPersistanceData.Instance.UseLeftHanded)
                {
                    while (mTime < time)
                    {
                        mTime += Time.deltaTime;
                        if (mTime >= time)
                            mTime = time;

                        toggleGroup.GetComponent<CanvasGroup>().alpha = 1 - (mTime / time);
                        // Slides right, from localX to localX + 260.
                        toggleGroup.GetComponent<RectTransform>().localPosition = new Vector3(localX+(mTime / time) * moveX, 0, 0);
                        
                        yield return null;
                    }                
                }
                else
                {
                    while (mTime < time)
                    {
                        mTime += Time.deltaTime;
                        if (mTime >= time)
                            mTime = time;

                        toggleGroup.GetComponent<CanvasGroup>().alpha = 1 - (mTime / time);
                        // Slides left, from localX to localX − 260.
                        toggleGroup.GetComponent<RectTransform>().localPosition = new Vector3(localX-(mTime / time) * moveX, 0, 0);
                        yield return null;
                    }  
                }
            }
            else
            {
                while (mTime < time)
                {
                    mTime += Time.deltaTime;
                    if (mTime >= time)
                        mTime = time;

                    toggleGroup.GetComponent<CanvasGroup>().alpha = 1 - (mTime / time);
                    toggleGroup.GetComponent<RectTransform>().localPosition = new Vector3(0, localY-(mTime / time) * moveY, 0);
                    yield return null;
                }     
            }

            toggleGroup.gameObject.SetActive(false);

            //close update view
        }

        // Reset so the next animation starts from zero; every loop above runs only while mTime is
        // below time.
        mTime = 0;



        yield return null;
    }

    /// <summary>
    /// Returns the first upSkillImage entry whose skillName equals the name, or null if none does.
    /// </summary>
    private UpSkillImageClass getUpSkillSprite(string _skillName)
    {
        foreach (var item in upSkillImage)
        {
            if (_skillName == item.skillName)
            {
                return item;
            }
        }

        return null;
    }
}

/// <summary>
/// Serializable, so arrays of it can be edited in the Inspector; each entry pairs a skill name with
/// its sprite and id.
/// </summary>
[System.Serializable]
public class UpSkillImageClass
{

    public string skillName;
    public Sprite upSkillImage;
    public string id;

}
