/*
 * Turns keyboard input into input-entity state on every frame. WASD hold state goes into four
 * unique key entities, and the Space key drives the local player's fire entity with a cooldown.
 * Initialize creates the key entities with PutDownOn false. The constructor builds two groups,
 * tanks with AttackSpeed and fire entities with an ID, and the fire update pairs them by ID.
 * Execute runs the fire update before the movement keys.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;


public class InputSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext ctx;
    readonly GameContext gamectx;

    private IGroup<GameEntity> gameEntities;
    private IGroup<InputEntity> fireEntity;

    InputEntity _inputWEntity;
    InputEntity _inputSEntity;
    InputEntity _inputDEntity;
    InputEntity _inputAEntity;
    InputEntity _inputFireEntity;

    float time;

    public InputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
        gamectx = ctx.game;

        gameEntities= gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.AttackSpeed));
        // updateFireKey reads coolDown and firePutDown without checking for them, so matched fire
        // entities and tanks must already have those components.
        fireEntity= this.ctx.GetGroup(InputMatcher.AllOf(InputMatcher.InputFire, InputMatcher.InputID));
    }

    public void Initialize()
    {
        ctx.isInputA = true;
        ctx.isInputD = true;
        ctx.isInputS = true;
        ctx.isInputW = true;

        _inputAEntity = ctx.inputAEntity;
        _inputDEntity = ctx.inputDEntity;
        _inputSEntity = ctx.inputSEntity;
        _inputWEntity = ctx.inputWEntity;

        _inputAEntity.AddPutDownOn(false);
        _inputDEntity.AddPutDownOn(false);
        _inputSEntity.AddPutDownOn(false);
        _inputWEntity.AddPutDownOn(false);
    }

    public void Execute()
    {
        updateFireKeyAfterFireTime();
        updateKey(_inputWEntity, KeyCode.W);
        updateKey(_inputSEntity, KeyCode.S);
        updateKey(_inputAEntity, KeyCode.A);
        updateKey(_inputDEntity, KeyCode.D);

    }

    void updateKey(InputEntity e,KeyCode code)
    {
        if(e!=null)
        {
            // GetKey is true on every frame the key is held, so the flag stays true while held.
            if (Input.GetKey(code))
            {
                e.ReplacePutDownOn(true);
            }
            // GetKeyUp is true only on the release frame, when GetKey is already false, so the
            // flag ends up false.
            if (Input.GetKeyUp(code))
            {
                e.ReplacePutDownOn(false);
            }
        }
    }

    void updateFireKeyAfterFireTime()
    {
        foreach (InputEntity entity in fireEntity.GetEntities())
        {
            foreach (GameEntity tank in gameEntities.GetEntities())
            {
                // Each fire entity is tested against every tank, so the work grows as fire
                // entities times tanks.
                if (entity.inputID.id == tank.iD.ID)
                {
                    // The cooldown length is FPSCtrl.FPS times the tank's attackSpeed, truncated
                    // toward zero. For example, 60 times 0.5 gives 30 ticks.
                    updateFireKey(entity, tank, KeyCode.Space, (int)(FPSCtrl.FPS * tank.attackSpeed.attackSpeed));
                }
            }
        }
    }

    // 更新开火按键
    void updateFireKey(InputEntity e,GameEntity tank, KeyCode code, int timer)
    {
        if (e!=null)
        {
            // Only the local player's entity reads the keyboard. Other players' entities still run
            // the state and cooldown logic below from their tank's firePutDown.
            if (e.inputID.id == MyInfoData.ID && Input.GetKeyDown(code))
            {
                tank.ReplaceFirePutDown(FirePutDownEnum.Down);
            }
            if (e.inputID.id == MyInfoData.ID && Input.GetKeyUp(code))
            {
                tank.ReplaceFirePutDown(FirePutDownEnum.Up);
            }
            // A shot starts only while held with no cooldown left. The countdown below runs in the
            // same call, so a timer of 30 lets the next shot happen exactly 30 calls later. A
            // timer of 0 leaves the cooldown at 0, so this holds on every call.
            if(tank.firePutDown.putdown==FirePutDownEnum.Down&&e.coolDown.tick<=0)
            {
                e.ReplacePutDownOn(true);
                e.ReplaceCoolDown(timer);
            }
            // Release clears PutDownOn but not the countdown, so pressing again early waits out
            // the rest of it.
            if (tank.firePutDown.putdown == FirePutDownEnum.Up)
            {
                e.ReplacePutDownOn(false);
            }


            if(e.coolDown.tick>0)
            {
                // The field is decremented in place and then passed to ReplaceCoolDown, so groups
                // and reactive systems see the change.
                e.coolDown.tick--;
                int tick = e.coolDown.tick;
                e.ReplaceCoolDown(tick);
                if(tick<=0)
                {
                    e.coolDown.tick = 0;
                    e.ReplaceCoolDown(0);
                }

            }
        }
    }
}
