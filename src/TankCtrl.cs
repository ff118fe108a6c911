using Entitas;
using UnityEngine;

/// <summary>
/// The view of a tank, on each tank prefab. setId gives the tank entity with that ID this view as
/// its GameObject. For the player's tank it also counts the tank played with, and on its death keeps
/// the seconds played.
/// </summary>
public class TankCtrl : MonoBehaviour
{
    public static int LastRoundDiedGameTime;

    // Muzzle: shells start at its position and rotation.
    public Transform ShellTransform;
    public Transform TankTurret;
    // Marker shown while this tank is the player's lock target.
    public GameObject LockRender;

    private int id;
    private float startTime;

    public void setId(int id)
    {
        this.id = id;
        IGroup<GameEntity> tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID));
        foreach (GameEntity tank in tanks.GetEntities())
        {
            if (tank.iD.ID == id)
            {
                tank.ReplaceGameObject(gameObject);
            }
        }

        if (id == MyInfoData.ID)
        {
            startTime = Time.time;
            MyAchievementData.AddMyUsedSkin(GlobalPersistanceData.MyCurrentTankID.Value);
            if (AchievementGameCtrl.instance != null)
            {
                AchievementGameCtrl.instance.ShowTip("使用不同的皮肤游戏");
            }
            Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth)).OnEntityUpdated += died;
        }
    }

    void died(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (entity.iD.ID == id && entity.noHealth.noHealth)
        {
            LastRoundDiedGameTime = (int)(Time.time - startTime);
        }
    }

    void OnDestroy()
    {
        if (id == MyInfoData.ID)
        {
            Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.NoHealth)).OnEntityUpdated -= died;
        }
    }
}
