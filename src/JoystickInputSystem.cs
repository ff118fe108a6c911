/*
 * Links the "Move" ETC joystick to the unique joystick-move input entity through event callbacks
 * instead of polling, which is why Execute is empty. Initialize creates the entity with a zero
 * direction and PutDownOn false, then looks up the joystick. It places the joystick on the left or
 * right side from the left-handed setting and subscribes Move and MoveEnd. Move sets PutDownOn
 * true and stores the vector. MoveEnd clears only the flag, so the last direction stays on the
 * entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 编写输入系统
/// </summary>
public class JoystickInputSystem : IInitializeSystem, IExecuteSystem
{
    readonly InputContext ctx;

    private InputEntity joystickMoveInputEntity;


    private ETCJoystick joyStick;


    public JoystickInputSystem(Contexts ctx)
    {
        this.ctx = ctx.input;
    }

    public void Initialize()
    {
        ctx.isJoystickInputMove = true;

        joystickMoveInputEntity = ctx.joystickInputMoveEntity;

        joyStick = ETCInput.GetControlJoystick("Move");//移动摇杆

        //初始化var
        joystickMoveInputEntity.AddJoyStickDirection(Vector2.zero);//移动
        joystickMoveInputEntity.AddPutDownOn(false);//添加一个是否被推动的bool值

        // If no joystick named "Move" is found, the entity keeps its initial values and no
        // callbacks are added.
        if (joyStick != null)
        {
            //这个摇杆用于移动角色！

            if (!GlobalPersistanceData.Instance.UseLeftHanded)
            {
                //设置左右分区
                joyStick.joystickArea = ETCJoystick.JoystickArea.Left;
            }
            else
            {
                // With the left-handed setting on, the move joystick goes to the right side.
                joyStick.joystickArea = ETCJoystick.JoystickArea.Right;
            }


            //增加移动事件 和移动结束事件
            joyStick.onMove.AddListener(Move);//增加移动事件,回传一个v用来方向计算

            joyStick.onMoveEnd.AddListener(MoveEnd);//增加移动结束事件


        }
    }

    public void Execute()
    {

    }



    void Move(Vector2 v)
    {
        joystickMoveInputEntity.ReplacePutDownOn(true);
        joystickMoveInputEntity.ReplaceJoyStickDirection(v);
    }

    void MoveSpeed(Vector2 v)
    {
        Debug.LogError(v);
        Debug.LogError(v.magnitude);
    }


    void MoveEnd()
    {
        joystickMoveInputEntity.ReplacePutDownOn(false);
    }



}
