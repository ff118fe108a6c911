/*
 * Plays the endless arena as a player would: spawning, moving with stick and keys, locking and
 * firing, skills, pickups, prop items, level-up choices and AI behaviour. Input goes in through
 * EngineHost keys and taps, ETCInput stick values and simulated EasyTouch taps, and each step runs
 * a set number of frames before reading entities, components or the UI text from EngineHost.Show.
 * Game.Place puts tanks at set spots and, unless told free, holds AI tanks there, so the distances
 * in these tests are exact.
 */
using System.Linq;
using Entitas;
using HedgehogTeam.EasyTouch;
using Pathfinding;
using UnityEngine;
using Xunit;

public class MatchTests
{
    static void TapOn(GameEntity t)
    {
        // A point one unit above the tank is projected to the screen; both the engine's mouse
        // position and the EasyTouch tap get it, so code reading either sees the same spot.
        Vector3 s = Camera.main.WorldToScreenPoint(t.position.position + Vector3.up);
        EngineHost.SetMousePosition(s);
        EasyTouch.SimulateTap(new Vector2(s.x, s.y));
    }

    static int Shots()
    {
        // Fired shells are counted through the saved achievement counter, so tests compare it
        // before and after.
        return MyAchievementData.Instance.MyShootShellCount.Value;
    }

    [Fact]
    public void J15_EndlessArenaSpawnsThePlayerTheAiTanksAndTheirHud()
    {
        Game.Match();

        GameEntity player = Game.Tank(MyInfoData.ID);
        // The player spawns at (0, 0, 20) with prefab tank1 and skin 1005, and its GameObject
        // links back to the same entity.
        Assert.Equal(new Vector3(0, 0, 20), player.position.position);
        Assert.Equal("tank1", player.prefab.prefabName);
        Assert.Equal("1005", player.tankSkinID.tankSkinID);
        Assert.Same(player, player.gameObject.gameObject.GetEntity());
        Assert.True(player.characterMove.value.hasGameObject);
        GameEntity[] ais = Game.All(GameMatcher.Tank, GameMatcher.AI);
        // IDs are sorted before comparing, so the group's order does not matter.
        Assert.Equal(new[] { 100, 101, 102, 200, 201, 202, 300, 301 }, ais.Select(a => a.iD.ID).OrderBy(i => i));
        Assert.All(ais, a => Assert.True(a.hasGameObject && a.hasName && a.characterMove.value.hasGameObject));
        // Nine health bars and name tags: one per tank, the player plus eight AI.
        Assert.Equal(9, EngineHost.ActiveComponents<HealthCtrl>().Length);
        Assert.Equal(9, EngineHost.ActiveComponents<TankNameCtrl>().Length);
        Assert.Single(Game.All(GameMatcher.Map, GameMatcher.GameObject));
        GameEntity camera = Game.All(GameMatcher.Camera)[0];
        // The camera entity starts on the player, at the configured minimum distance.
        Assert.Equal(player.position.position, camera.position.position);
        Assert.Equal(float.Parse(MyInfoData.getCameraConfigure().minValue), camera.cameraDistance.value);
    }

    [Fact]
    public void J16_JoystickAndKeysMoveThePlayersTankAndTheCameraFollows()
    {
        // The camera rig starts off the origin: it still follows straight above the tank's x.
        Game.Boot();
        // The builder is swapped after Boot, so the menu scene, index 0, builds as usual and only
        // the arena, index 1, gets its camera rig moved to (10, 25, 0).
        EngineHost.SceneBuilder = i => { Scenes.Build(i); if (i == 1) Game.Find<CameraCtrl>("CameraCtrl").transform.position = new Vector3(10, 25, 0); };
        Assert.True(EngineHost.Tap("LimitModeBTN"));
        EngineHost.Frames(30);
        GameEntity player = Game.Tank(MyInfoData.ID);
        Transform rig = Game.Find<CameraCtrl>("CameraCtrl").transform;

        // Stick right for 30 frames, then centred: the tank stops at once with current speed 0,
        // and its GameObject and the camera entity share its position.
        ETCInput.SetJoystick("Move", new Vector2(1, 0));
        EngineHost.Frames(30);
        ETCInput.SetJoystick("Move", Vector2.zero);
        EngineHost.Frames(2);
        Vector3 a = player.position.position;
        Assert.True(a.x > 3, a.ToString());
        Assert.Equal(0, player.currentSpeed.currentSpeed);
        Assert.Equal(a, player.gameObject.gameObject.transform.position);
        Assert.Equal(a, Game.All(GameMatcher.Camera)[0].position.position);
        EngineHost.Frames(30);
        // Thirty more frames let the rig catch up; its x must match the tank's to one decimal
        // place.
        Assert.Equal(a.x, rig.position.x, 1);

        // Holding D long enough brings current speed up to the full move speed.
        EngineHost.SetKey(KeyCode.D, true);
        EngineHost.Frames(30);
        Assert.Equal(player.moveSpeed.speed, player.currentSpeed.currentSpeed);
        EngineHost.SetKey(KeyCode.D, false);
        EngineHost.Frames(2);
        Vector3 b = player.position.position;
        Assert.True(b.x > a.x + 3, b.ToString());
        Assert.Equal(0, player.currentSpeed.currentSpeed);

        // Stick up for 10 frames turns the tank north: z grows while x drifts by less than 0.5.
        ETCInput.SetJoystick("Move", new Vector2(0, 1));
        EngineHost.Frames(10);
        Vector3 c = player.position.position;
        Assert.True(Mathf.Abs(c.x - b.x) < 0.5f && c.z > b.z, b + " " + c);

        // Keys up to the north wall, then the stick into it and away from it.
        ETCInput.SetJoystick("Move", Vector2.zero);
        EngineHost.SetKey(KeyCode.W, true);
        // 250 frames of W bring the tank to the north wall; d is where the keys stopped.
        EngineHost.Frames(250);
        EngineHost.SetKey(KeyCode.W, false);
        EngineHost.Frames(2);
        Vector3 d = player.position.position;
        ETCInput.SetJoystick("Move", new Vector2(0, 1));
        EngineHost.Frames(60);
        // Pushing into the wall keeps z under 50, and pulling back must take the tank more than
        // one unit south of d, so it does not stick there.
        Assert.True(player.position.position.z < 50, d + " " + player.position.position);
        ETCInput.SetJoystick("Move", new Vector2(0, -1));
        EngineHost.Frames(20);
        Assert.True(player.position.position.z < d.z - 1, d + " " + player.position.position);
    }

    [Fact]
    public void J17_NearestTankIsLockedAndATapLocksAnotherInRangeAndShootsIt()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), near = Game.Tank(100), other = Game.Tank(102), far = Game.Tank(101);
        // Near is 10 units north, other about 11.2 away (10 east, 5 north) and far 26 units east
        // of the player.
        Game.Place(player, new Vector3(-40, 0, -40));
        Game.Place(near, new Vector3(-40, 0, -30));
        Game.Place(other, new Vector3(-30, 0, -35));
        Game.Place(far, new Vector3(-14, 0, -40));
        // Forty frames let the automatic lock settle on the nearest tank and show its marker.
        EngineHost.Frames(40);
        Assert.True(player.isTankLock);
        Assert.Same(near, player.lockTarget.now);
        Assert.True(near.gameObject.gameObject.GetComponent<TankCtrl>().LockRender.activeSelf);

        // A tap on far, 26 units off, sets no manual lock and leaves near locked.
        TapOn(far);
        EngineHost.Frames(2);
        Assert.False(player.isTankManualLock);
        Assert.Same(near, player.lockTarget.now);

        int shots = Shots();
        // Invincibility is cleared just before the manual lock; near's health is kept to show that
        // the shot hits other alone.
        near.isInvincible = other.isInvincible = false;
        float health = near.currentHealth.currentHealth;
        TapOn(other);
        EngineHost.Frames(3);
        Assert.True(player.isTankManualLock);
        Assert.Same(other, player.lockTarget.now);
        // Within 60 frames the manual lock fires exactly one shell, lockFire goes back to false
        // and other is marked as hurt by the player.
        EngineHost.Frames(60);
        Assert.Equal(shots + 1, Shots());
        Assert.False(player.lockFire.fire);
        Assert.Equal(player.iD.ID, other.hurtByWho.id);
        Assert.Equal(health, near.currentHealth.currentHealth);

        // A tap on open ground southwest of the player aims a shot there.
        Vector3 ground = new Vector3(-48, 0, -44), s = Camera.main.WorldToScreenPoint(ground);
        EngineHost.SetMousePosition(s);
        EasyTouch.SimulateTap(new Vector2(s.x, s.y));
        // Frames run until the shot count moves, at most 120.
        for (int i = 0; i < 120 && Shots() == shots + 1; i++) EngineHost.Frame();
        // Single needs exactly one of the player's shells with a rotation alive; its forward must
        // lie within 3 degrees of the line from tank to tap point.
        GameEntity shell = Game.All(GameMatcher.Shell, GameMatcher.Rotation).Single(e => e.iD.ID == player.iD.ID);
        Assert.True(Vector3.Angle(shell.rotation.rotation * Vector3.forward, ground - player.position.position) < 3);
    }

    [Fact]
    public void J18_SpaceFiresAShellFromTheBagThatHurtsTheTankItHits()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), ai = Game.Tank(100);
        // The AI is held 8 units north and loses its spawn invincibility.
        Game.Place(player, new Vector3(-40, 0, -40));
        Game.Place(ai, new Vector3(-40, 0, -32));
        ai.isInvincible = false;
        EngineHost.Frames(10);
        int bag = player.currentBagCount.value, shots = Shots();
        float health = ai.currentHealth.currentHealth;

        // Space down for one frame and up for one fires a single shell.
        EngineHost.SetKey(KeyCode.Space, true);
        EngineHost.Frame();
        EngineHost.SetKey(KeyCode.Space, false);
        EngineHost.Frame();
        Assert.Single(Game.All(GameMatcher.Shell, GameMatcher.GameObject), s => s.iD.ID == player.iD.ID);
        Assert.Equal(bag - 1, player.currentBagCount.value);
        Assert.Equal(shots + 1, Shots());
        // With a bag of 5, slot Shell5 shows noShell: the slot named by the count before firing
        // empties.
        Assert.Contains("Shell" + bag + ": noShell", EngineHost.Show());

        // Twenty frames let the shell reach the AI and be removed.
        EngineHost.Frames(20);
        Assert.DoesNotContain(Game.All(GameMatcher.Shell), s => s.iD.ID == player.iD.ID);
        Assert.True(ai.currentHealth.currentHealth < health);
        Assert.Equal(player.iD.ID, ai.hurtByWho.id);
    }

    [Fact]
    public void J19_TheSkillButtonUsesTheChosenSkillOncePerCoolDownAndShowsIt()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        float speed = player.moveSpeed.speed;
        // Before a skill is chosen the button does nothing; its return value is not checked here.
        EngineHost.Tap("SkillBTN");
        EngineHost.Frames(2);
        Assert.Equal(speed, player.moveSpeed.speed);
        // The skill is chosen by invoking the select event directly with speedUp and 1.
        TankUIEvent.evtCelectSkill.Invoke("speedUp", 1);
        EngineHost.Frames(2);

        Assert.True(EngineHost.Tap("SkillBTN"));
        EngineHost.Frames(2);
        SpeedUpConfigure config = MyInfoData.getSpeedUpConfigure(GlobalPersistanceData.GetSkillLevel(SkillTypeEnum.SpeedUp));
        // Speed rises by the configured fraction for the saved skill level: speed 10 with addSpeed
        // 0.5 gives 15.
        Assert.Equal(speed * (1 + float.Parse(config.addSpeed)), player.moveSpeed.speed, 3);
        Assert.Contains("CDText: " + config.cd, EngineHost.Show());

        // After the skill's time in frames plus two, speed is back at its base.
        EngineHost.Frames((int)(float.Parse(config.time) * FPSCtrl.FPS) + 2);
        Assert.Equal(speed, player.moveSpeed.speed, 3);
        // A tap during the cooldown leaves speed alone, and the skill button entity's cooldown
        // tick is still above zero.
        EngineHost.Tap("SkillBTN");
        EngineHost.Frames(2);
        Assert.Equal(speed, player.moveSpeed.speed, 3);
        Assert.True(Contexts.sharedInstance.input.skillButtonEntity.coolDown.tick > 0);
    }

    [Fact]
    public void J19_TheSkillButtonStartsAChargedShotAndTheNextTapFiresIt()
    {
        Game.Match();
        TankUIEvent.evtCelectSkill.Invoke("xuliFire", 1);
        EngineHost.Frames(2);
        int shots = Shots();
        // The first tap starts the charge; 150 frames pass with no shell counted.
        EngineHost.Tap("SkillBTN");
        EngineHost.Frames(150);
        Assert.Equal(shots, Shots());
        // The next tap releases it, and the count rises by two.
        EngineHost.Tap("SkillBTN");
        EngineHost.Frames(10);
        Assert.Equal(shots + 2, Shots());
    }

    [Fact]
    public void J20_PickupsSpawnAndATankEatsThem()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        // Blood and magnet-exp pickups exist as soon as the match starts.
        Assert.NotEmpty(Game.All(GameMatcher.PropBlood, GameMatcher.GameObject));
        Assert.NotEmpty(Game.All(GameMatcher.PropMExp, GameMatcher.GameObject));

        GameEntity exp = Game.All(GameMatcher.PropExp, GameMatcher.GameObject)[0];
        float value = exp.propValue.value;
        // Standing on an exp pickup eats it: current exp becomes the truncated value, which holds
        // only from zero exp, and the pickup loses its PropValue.
        Game.Place(player, exp.position.position);
        EngineHost.Frames(3);
        Assert.Equal((int)value, player.currentExp.value);
        Assert.False(exp.hasPropValue);

        // Health is lowered to 50 first, so the blood pickup has room to heal.
        player.ReplaceCurrentHealth(50);
        GameEntity blood = Game.All(GameMatcher.PropBlood, GameMatcher.GameObject)[0];
        Game.Place(player, blood.position.position);
        EngineHost.Frames(3);
        Assert.True(player.currentHealth.currentHealth > 50);

        GameEntity magnet = Game.All(GameMatcher.PropMagnet, GameMatcher.GameObject)[0];
        Game.Place(player, magnet.position.position);
        EngineHost.Frames(3);
        // A magnet pickup gives a MagnetGo entity carrying the player's ID.
        Assert.Contains(Game.All(GameMatcher.MagnetGo, GameMatcher.GameObject), m => m.iD.ID == player.iD.ID);
    }

    [Fact]
    public void J21_PropItemsSpawnAndThePropButtonUsesTheOneTheTankHolds()
    {
        Game.Match();
        PropModleBaseCtrl[] items = EngineHost.ActiveComponents<PropModleBaseCtrl>();
        // Five item kinds are compared as sorted distinct sets, so duplicates and order do not
        // matter.
        Assert.Equal(new[] { PropsModleType.Health, PropsModleType.Grass, PropsModleType.Mine, PropsModleType.Brambles, PropsModleType.MoreAttack }.OrderBy(t => t),
            items.Select(i => i.propsModleType).Distinct().OrderBy(t => t));

        GameEntity player = Game.Tank(MyInfoData.ID);
        float attackSpeed = player.attackSpeed.attackSpeed;
        Game.Place(player, items.First(i => i.propsModleType == PropsModleType.MoreAttack).transform.position);
        // Five frames to pick the item up; the prop button then uses it and clears the held prop.
        EngineHost.Frames(5);
        Assert.True(EngineHost.Tap("PropBTN"));
        EngineHost.Frames(2);
        Assert.False(player.hasHaveWhichPropType);
        Assert.True(player.attackSpeed.attackSpeed < attackSpeed);
        // The MoreAttack effect lasts its HoldOnTime seconds in frames, after which attack speed
        // is back at its old value.
        EngineHost.Frames((int)(float.Parse(MyInfoData.getPropsModleMoreAttack("num1").HoldOnTime) * FPSCtrl.FPS));
        Assert.Equal(attackSpeed, player.attackSpeed.attackSpeed);

        Vector3 at = items.First(i => i.propsModleType == PropsModleType.Mine).transform.position;
        Game.Place(player, at);
        EngineHost.Frames(5);
        Assert.Equal(PropsModleType.Mine, player.haveWhichPropType.propsType);
        // Two taps five frames apart must leave exactly the configured Count of the player's
        // mines, each within one unit of the tank.
        EngineHost.Tap("PropBTN");
        EngineHost.Frames(5);
        EngineHost.Tap("PropBTN");
        EngineHost.Frames(5);
        GameEntity[] mines = Game.All(GameMatcher.Mine).Where(m => m.iD.ID == player.iD.ID).ToArray();
        Assert.Equal(int.Parse(MyInfoData.getPropsModleMine("num1").Count), mines.Length);
        Assert.All(mines, m => Assert.True(Vector3.Distance(m.position.position, player.position.position) < 1));

        // Brambles: the holder takes half a hit, the attacker 0.3 of it.
        Game.Place(player, items.First(i => i.propsModleType == PropsModleType.Brambles).transform.position);
        EngineHost.Frames(5);
        EngineHost.Tap("PropBTN");
        EngineHost.Frames(2);
        GameEntity ai = Game.Tank(100);
        player.isInvincible = ai.isInvincible = false;
        float health = player.currentHealth.currentHealth, aiHealth = ai.currentHealth.currentHealth;
        // A 20-point hit: 20 × 0.5 = 10 off the holder and 20 × 0.3 = 6 off the attacker, compared
        // to three decimals.
        Game.Hurt(player, 20, ai);
        EngineHost.Frames(2);
        Assert.Equal(health - 10, player.currentHealth.currentHealth, 3);
        Assert.Equal(aiHealth - 6, ai.currentHealth.currentHealth, 3);

        // Grass: the laid grass hides the tank that stays still until it runs out.
        Game.Place(player, items.First(i => i.propsModleType == PropsModleType.Grass).transform.position);
        EngineHost.Frames(5);
        EngineHost.Tap("PropBTN");
        EngineHost.Frames(5);
        // An inGrass id of 0 means not in grass; the laid grass gives a nonzero id, back to 0 ten
        // frames past its HoldOnTime.
        Assert.NotEqual(0, player.inGrass.id);
        EngineHost.Frames((int)(float.Parse(MyInfoData.getPropsModleGrass("num1").HoldOnTime) * FPSCtrl.FPS) + 10);
        Assert.Equal(0, player.inGrass.id);
    }

    /// <summary>
    /// Ten stats in a fixed order; comparing the arrays counts a change in any one of them as the
    /// choice applied.
    /// </summary>
    static float[] Stats(GameEntity t)
    {
        return new[] { t.health.Health, t.attack.attack, t.moveSpeed.speed, t.attackSpeed.attackSpeed, t.shootRange.shootRange, t.shellSpeed.shellSpeed,
            t.bagCount.bagCount, t.crit.crit, t.attenuationCoefficient.attenuationCoefficient, t.attackRange.attackRange };
    }

    /// <summary>
    /// Taps the first offered skill by its GameObject name and waits 30 frames; the panel must have
    /// items before and none after.
    /// </summary>
    static void Choose()
    {
        SkillToggleItem[] offered = EngineHost.ActiveComponents<SkillToggleItem>();
        Assert.NotEmpty(offered);
        Assert.True(EngineHost.Tap(offered[0].name));
        EngineHost.Frames(30);
        Assert.Empty(EngineHost.ActiveComponents<SkillToggleItem>());
    }

    [Fact]
    public void J22_EachLevelOffersSkillsAndTheChoiceIsApplied()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID);
        float[] stats = Stats(player);
        // The match start offers the first choice.
        Choose();
        Assert.NotEqual(stats, Stats(player));

        // One exp short of level 2, then placed on an exp pickup to cross it.
        player.ReplaceCurrentExp(player.exp.Exp - 1);
        Game.Place(player, Game.All(GameMatcher.PropExp, GameMatcher.GameObject)[0].position.position);
        // Reached while the first choice closes, level 2 is offered once that choice's wait is over.
        EngineHost.Frames(60);
        Assert.Equal(2, player.level.Level);
        stats = Stats(player);
        Choose();
        Assert.NotEqual(stats, Stats(player));
    }

    [Fact]
    public void J23_AiTanksHuntPickupsAndLockOnAndShootThePlayer()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), hunter = Game.Tank(301), seeker = Game.Tank(200);
        GameEntity exp = Game.All(GameMatcher.PropExp, GameMatcher.GameObject)[0];
        Game.Place(player, new Vector3(-40, 0, 40));
        // Hunter is held 10 units south of the player; seeker is left free in the far corner, with
        // an exp pickup moved 5 units north of it.
        Game.Place(hunter, new Vector3(-40, 0, 30));
        Game.Place(seeker, new Vector3(45, 0, -45), true);
        exp.ReplacePosition(new Vector3(45, 0, -40));
        int value = (int)exp.propValue.value;
        player.isInvincible = false;
        float health = player.currentHealth.currentHealth;
        EngineHost.Frames(120);
        Assert.False(exp.hasPropValue);
        // At least the pickup's value, since seeker may gain more exp in these 120 frames.
        Assert.True(seeker.currentExp.value >= value);
        Assert.Same(player, hunter.lockTarget.now);
        Assert.True(player.currentHealth.currentHealth < health);
        Assert.Equal(hunter.iD.ID, player.hurtByWho.id);
    }

    [Fact]
    public void J23_AnAiWithShieldRaisesItAgainstAShellComingAtIt()
    {
        Game.Match();
        GameEntity player = Game.Tank(MyInfoData.ID), ai = Game.Tank(301);
        Game.Place(player, new Vector3(-40, 0, -40));
        // The AI, 14 units east, gets the Shield skill and has no DamDown before the shot.
        Game.Place(ai, new Vector3(-26, 0, -40));
        ai.ReplaceSkillType(SkillTypeEnum.Shield);
        EngineHost.Frames(10);
        Assert.False(ai.hasDamDown);
        Game.Fire();
        EngineHost.Frames(15);
        // Fifteen frames after the shot it has DamDown, raised while the shell is on its way.
        Assert.True(ai.hasDamDown);
    }
}
