using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entitas;
using Pathfinding;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state, as one Unity player does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does: a fresh save folder, then build index 0 from the example's
/// scene builder. Restart keeps the save folder, as a new launch of the app on the same device.
/// </summary>
public static class Game
{
    // RemoteConfig asks its server at every menu load: point it at a closed port here, never at the address the code names.
    static Game()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        // The game's language follows the machine's LANG: English here, whatever the machine's.
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
    }

    public static void Boot()
    {
        Environment.SetEnvironmentVariable("GAME_SAVE_DIR", Path.Combine(Path.GetTempPath(), "tank-tests", Guid.NewGuid().ToString("N")));
        Restart();
    }

    public static void Restart()
    {
        Contexts.sharedInstance.game.DestroyAllEntities();
        Contexts.sharedInstance.input.DestroyAllEntities();
        EngineHost.SceneBuilder = Scenes.Build;
        EngineHost.Boot(0);
        EngineHost.Frames(3);
    }

    /// <summary>Boots the menu and enters the endless arena through its button, until the AI tanks are in.</summary>
    public static void Match()
    {
        Boot();
        Assert.True(EngineHost.Tap("LimitModeBTN"));
        EngineHost.Frames(30);
    }

    public static T Find<T>(string name) where T : Component
    {
        return EngineHost.ActiveComponents<T>().FirstOrDefault(c => c.gameObject.name == name);
    }

    public static GameEntity Tank(int id)
    {
        return Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID)).GetEntities().FirstOrDefault(t => t.iD.ID == id);
    }

    public static GameEntity[] All(params IMatcher<GameEntity>[] m)
    {
        return Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(m)).GetEntities();
    }

    // Moves a tank and its mover to p, as NoHealthSystem does; an AI is held there unless free.
    public static void Place(GameEntity t, Vector3 p, bool free = false)
    {
        GameObject mover = t.characterMove.value.gameObject.gameObject;
        mover.transform.position = p;
        if (t.isAI)
        {
            t.aITarget.targetT.position = p;
        }
        if (t.isAI && !free)
        {
            mover.GetComponent<AIPath>().speed = 0;
            t.ReplaceExtraSpeed(0, 0, 1);
        }
        t.ReplacePosition(p);
    }

    // One press of Space.
    public static void Fire()
    {
        EngineHost.SetKey(KeyCode.Space, true);
        EngineHost.Frame();
        EngineHost.SetKey(KeyCode.Space, false);
        EngineHost.Frame();
    }

    // A hit as UpdateHealthSystem queues it: minus hp from the tank `by`.
    public static void Hurt(GameEntity t, float hp, GameEntity by)
    {
        t.ReplaceHurtByWho(by.name.name, by.iD.ID);
        t.ReplaceUpdateHealth(new List<UpdateHealthObject> { new UpdateHealthObject { health = -hp, updateType = UpdateHealthType.attackByOther, attackID = by.iD.ID } });
    }
}
