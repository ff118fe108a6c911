/*
 * Places each tank's floating health bar and name label on screen, and shows or hides the local
 * player's bag panel. Start subscribes to the tank group: AddUI builds both labels when a tank
 * with an ID and a Position appears, and UpdateUIPos moves them on every component change. A
 * second group's updates toggle the local player's panels when NoHealth changes. The labels live
 * in static dictionaries keyed by tank ID, and OnDestroy clears them and removes every
 * subscription.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TankUICtrl : MonoBehaviour
{

    /// <summary>
    /// These are static, so labels are shared by ID across instances. Entries are added only in
    /// AddUI and removed only by the Clear in OnDestroy.
    /// </summary>
    public static Dictionary<int, RectTransform> HealthDic = new Dictionary<int, RectTransform>();
    public static Dictionary<int, RectTransform> NameDic = new Dictionary<int, RectTransform>();

    public GameObject TankUIPrefab;
    public GameObject TankNamePrefab;
    public RectTransform BagPanel;

    public RectTransform HealthRect;
    public RectTransform NameRect;

    GameContext gamectx;
    Entitas.IGroup<GameEntity> tanks;

    /// <summary>
    /// The local player's tank, set in AddUI; UpdateUIPos uses it to decide whether other tanks'
    /// labels may move.
    /// </summary>
    GameEntity mytank;

    // Use this for initialization
    void Start()
    {
        gamectx = Contexts.sharedInstance.game;

        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID, GameMatcher.Position));
        tanks.OnEntityAdded += AddUI;
        tanks.OnEntityUpdated += UpdateUIPos;

        // OnDestroy fetches a group for an equal matcher to detach this handler, which relies on
        // GetGroup returning the same cached group.
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth)).OnEntityUpdated += SetMyHealthPanel;
    }

    /// <summary>
    /// Runs whenever NoHealth is replaced on a tank, but acts only for the local player. A false
    /// value shows the bag panel and both labels and starts ReliveSetPos; a true value hides them.
    /// It assumes AddUI already registered this ID's labels.
    /// </summary>
    void SetMyHealthPanel(Entitas.IGroup<GameEntity> group, GameEntity entity, int index, Entitas.IComponent previousComponent, Entitas.IComponent newComponent)
    {
        if (entity.iD.ID == MyInfoData.ID)
        {
            if (!entity.noHealth.noHealth)
            {
                BagPanel.gameObject.SetActive(true);
                HealthDic[entity.iD.ID].gameObject.SetActive(true);
                NameDic[entity.iD.ID].gameObject.SetActive(true);

                StartCoroutine(ReliveSetPos(entity));
            }
            else
            {
                BagPanel.gameObject.SetActive(false);
                HealthDic[entity.iD.ID].gameObject.SetActive(false);
                NameDic[entity.iD.ID].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// For 0.8 seconds after revival, re-places the bag panel and the labels every frame, using the
    /// same rule as UpdateUIPos.
    /// </summary>
    IEnumerator ReliveSetPos(GameEntity entity)
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            if (time > 0.8f)
                yield break;

            if (entity.iD.ID == MyInfoData.ID)
            {
                float x = Camera.main.WorldToScreenPoint(entity.position.position).x;
                float y = Camera.main.WorldToScreenPoint(entity.position.position).y;
                BagPanel.anchoredPosition = new Vector2(x, y + 40f * AdjustUI_Y(Screen.height));

                foreach (var tank in tanks.GetEntities())
                {
                    // Other tanks that are moving are skipped; the local tank is always placed.
                    if (tank.hasCurrentSpeed && tank.currentSpeed.currentSpeed > 0 && tank.iD.ID != MyInfoData.ID) continue;

                    float x_other = Camera.main.WorldToScreenPoint(tank.position.position).x;
                    float y_other = Camera.main.WorldToScreenPoint(tank.position.position).y;

                    if (!HealthDic.ContainsKey(tank.iD.ID) || !NameDic.ContainsKey(tank.iD.ID)) continue;

                    HealthDic[tank.iD.ID].anchoredPosition = new Vector2(x_other, y_other + 60f * AdjustUI_Y(Screen.height));
                    NameDic[tank.iD.ID].anchoredPosition = new Vector2(x_other, y_other + 90f * AdjustUI_Y(Screen.height));
                }

            }
            yield return null;
        }
    }

    /// <summary>
    /// Called when a tank enters the group. A health bar and a name label are created only if none
    /// exists for the ID, so a repeated add for the same ID keeps the existing ones.
    /// </summary>
    void AddUI(Entitas.IGroup<GameEntity> group, GameEntity entity, int index, Entitas.IComponent component)
    {
        // 1.負責管理 Health
        if (!HealthDic.ContainsKey(entity.iD.ID))
        {
            GameObject healthObj = Instantiate(TankUIPrefab);
            healthObj.transform.SetParent(HealthRect);
            healthObj.GetComponent<HealthCtrl>().SetID(entity.iD.ID);

            RectTransform uiRect = healthObj.GetComponent<RectTransform>();
            uiRect.localPosition = new Vector3(uiRect.localPosition.x, uiRect.localPosition.y, 0);
            uiRect.localRotation = Quaternion.identity;
            // The scale follows screen height: at 1080 pixels AdjustUI_Y gives 1.5, so the bar is
            // scaled to 60.
            uiRect.localScale = new Vector3(40, 40, 40) * AdjustUI_Y(Screen.height);

            HealthDic.Add(entity.iD.ID, uiRect);
        }

        // 2.負責管理 Name
        if (!NameDic.ContainsKey(entity.iD.ID))
        {
            GameObject nameObj = Instantiate(TankNamePrefab);
            nameObj.transform.SetParent(NameRect);

            nameObj.GetComponent<TankNameCtrl>().SetID(entity.iD.ID, entity);

            RectTransform uiRect = nameObj.GetComponent<RectTransform>();
            uiRect.localScale = Vector3.one;

            uiRect.localPosition = new Vector3(uiRect.localPosition.x, uiRect.localPosition.y, 0);
            uiRect.localRotation = Quaternion.identity;
            // Replaces the unit scale set above; at a height of 720 pixels it stays 0.45.
            uiRect.localScale = new Vector3(0.45f, 0.45f, 0.45f) * AdjustUI_Y(Screen.height);

            NameDic.Add(entity.iD.ID, uiRect);
        }

        // 3.取得血量道具的位置
        if (entity.iD.ID == MyInfoData.ID)
        {
            // For the local tank, the bag panel is sized, and after a 0.1 second delay the panel
            // and the labels are placed. Other tanks are placed at once in the else branch.
            mytank = entity;
            BagPanel.localPosition = new Vector3(BagPanel.localPosition.x, BagPanel.localPosition.y, 0);
            BagPanel.localRotation = Quaternion.identity;
            BagPanel.localScale = new Vector3(0.5f, 0.5f, 0.5f) * AdjustUI_Y(Screen.height);
            StartCoroutine(SetBagPos(entity, 0.1f));
            StartCoroutine(SetHeathPos(entity, 0.1f));
        }
        else
        {
            SetUIPos(entity);
        }
    }

    /// <summary>
    /// Waits the given time, then puts the health bar 60 and the name label 90 scaled pixels above
    /// the tank's screen point. It quits if the tank has lost its Position or its labels.
    /// </summary>
    IEnumerator SetHeathPos(GameEntity entity, float time)
    {
        yield return new WaitForSeconds(time);
        if (!entity.hasPosition) yield break;

        float x = Camera.main.WorldToScreenPoint(entity.position.position).x;
        float y = Camera.main.WorldToScreenPoint(entity.position.position).y;

        if (!HealthDic.ContainsKey(entity.iD.ID) || !NameDic.ContainsKey(entity.iD.ID)) yield break;

        HealthDic[entity.iD.ID].anchoredPosition = new Vector2(x, y + 60f * AdjustUI_Y(Screen.height));
        NameDic[entity.iD.ID].anchoredPosition = new Vector2(x, y + 90f * AdjustUI_Y(Screen.height));
    }

    /// <summary>
    /// Immediate form of the placement done in SetHeathPos, used for tanks other than the local
    /// one.
    /// </summary>
    void SetUIPos(GameEntity entity)
    {
        if (!entity.hasPosition) return;

        float x = Camera.main.WorldToScreenPoint(entity.position.position).x;
        float y = Camera.main.WorldToScreenPoint(entity.position.position).y;

        if (!HealthDic.ContainsKey(entity.iD.ID) || !NameDic.ContainsKey(entity.iD.ID)) return;

        HealthDic[entity.iD.ID].anchoredPosition = new Vector2(x, y + 60f * AdjustUI_Y(Screen.height));
        NameDic[entity.iD.ID].anchoredPosition = new Vector2(x, y + 90f * AdjustUI_Y(Screen.height));
    }

    /// <summary>
    /// Waits, then puts the bag panel 40 scaled pixels above the local tank's screen point.
    /// </summary>
    IEnumerator SetBagPos(GameEntity entity, float time)
    {
        yield return new WaitForSeconds(time);
        if (!entity.hasPosition) yield break;

        float x = Camera.main.WorldToScreenPoint(entity.position.position).x;
        float y = Camera.main.WorldToScreenPoint(entity.position.position).y;
        BagPanel.anchoredPosition = new Vector2(x, y + 40f * AdjustUI_Y(Screen.height));
    }

    void AddUIPos(Entitas.IGroup<GameEntity> group, GameEntity entity, int index, Entitas.IComponent component)
    {

    }

    /// <summary>
    /// Runs on every component change of a tank in the group, not only on Position changes.
    /// </summary>
    void UpdateUIPos(Entitas.IGroup<GameEntity> group, GameEntity entity, int index, Entitas.IComponent previousComponent, Entitas.IComponent newComponent)
    {
        // 1.我自己
        if (entity.iD.ID == MyInfoData.ID)
        {
            float x = Camera.main.WorldToScreenPoint(entity.position.position).x;
            float y = Camera.main.WorldToScreenPoint(entity.position.position).y;
            BagPanel.anchoredPosition = new Vector2(x, y + 40f * AdjustUI_Y(Screen.height));

            foreach (var tank in tanks.GetEntities())
            {
                // 1.移動時不更新別人的UI
                if (tank.hasCurrentSpeed && tank.currentSpeed.currentSpeed > 0 && tank.iD.ID != MyInfoData.ID) continue;

                float x_other = Camera.main.WorldToScreenPoint(tank.position.position).x;
                float y_other = Camera.main.WorldToScreenPoint(tank.position.position).y;

                if (!HealthDic.ContainsKey(tank.iD.ID) || !NameDic.ContainsKey(tank.iD.ID)) continue;

                HealthDic[tank.iD.ID].anchoredPosition = new Vector2(x_other, y_other + 60f * AdjustUI_Y(Screen.height));
                NameDic[tank.iD.ID].anchoredPosition = new Vector2(x_other, y_other + 90f * AdjustUI_Y(Screen.height));
            }

        }
        else
        {
            // Another tank's labels move only once the local tank is known, has CurrentSpeed and
            // is standing still (speed not above zero).
            if (mytank == null) return;

            // 1.移動時不更新別人的UI
            if (!mytank.hasCurrentSpeed || mytank.currentSpeed.currentSpeed > 0) return;

            float x_other = Camera.main.WorldToScreenPoint(entity.position.position).x;
            float y_other = Camera.main.WorldToScreenPoint(entity.position.position).y;

            if (!HealthDic.ContainsKey(entity.iD.ID) || !NameDic.ContainsKey(entity.iD.ID)) return;

            HealthDic[entity.iD.ID].anchoredPosition = new Vector2(x_other, y_other + 60f * AdjustUI_Y(Screen.height));
            NameDic[entity.iD.ID].anchoredPosition = new Vector2(x_other, y_other + 90f * AdjustUI_Y(Screen.height));
        }
    }

    /// <summary>
    /// Returns the screen height divided by 720, which scales offsets and sizes; for example, 1440
    /// pixels gives 2, so the 60-pixel offset becomes 120.
    /// </summary>
    float AdjustUI_Y(int Y_resolution)
    {
        return ((float)Y_resolution / 720);
    }

    /// <summary>
    /// Clears the shared dictionaries and detaches all three handlers, so a new instance starts
    /// empty and no events reach a destroyed object.
    /// </summary>
    void OnDestroy()
    {
        mytank = null;
        HealthDic.Clear();
        NameDic.Clear();
        StopAllCoroutines();
        tanks.OnEntityAdded -= AddUI;
        tanks.OnEntityUpdated -= UpdateUIPos;

        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth)).OnEntityUpdated -= SetMyHealthPanel;
    }
}
