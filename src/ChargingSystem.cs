/*
 * Moves charging tanks forward by speed / FPS each frame. Tanks without CharacterMove move by
 * rewriting Position after a two-ray obstacle check, and stop charging on contact. Tanks with
 * CharacterMove are pushed through a CharacterController cached per tank ID, and their Position is
 * read back from it.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
public class ChargingSystem : IExecuteSystem
{
    private readonly GameContext gamectx;
    private IGroup<GameEntity> group;
    private GameObject tankCharacter;
    private CharacterController characterCtrl;
    private int id;
    /// <summary>
    /// Controllers keyed by tank ID, filled on first use and kept for the system's lifetime.
    /// </summary>
    Dictionary<int, CharacterController> characterCtrlDic;
    public ChargingSystem(Contexts ctx)
    {
        gamectx = ctx.game;
        group = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Charging, GameMatcher.Tank));
        characterCtrlDic = new Dictionary<int, CharacterController>();
    }

    public void Execute()
    {
        foreach (var item in group.GetEntities())
        {
            if (!item.hasCharacterMove)
            {
                Vector3 pos = item.position.position;
                Vector3 nextPos = pos + item.gameObject.gameObject.transform.forward * item.charging.speed * (1.0f / FPSCtrl.FPS);
                // Two rays start 0.3 up and 0.5 to either side of the tank and run along its
                // forward axis one unit past this frame's step, against scene or tank layers; a
                // hit on either one stops the charge instead of moving.
                if (!Physics.Raycast(item.position.position + Vector3.up * 0.3f + item.gameObject.gameObject.transform.right * 0.5f, item.gameObject.gameObject.transform.forward, 1 + Vector3.Distance(nextPos, item.position.position), LayerCtrl.instance.SceneMask | LayerCtrl.instance.TankMask) &&
                    !Physics.Raycast(item.position.position + Vector3.up * 0.3f - item.gameObject.gameObject.transform.right * 0.5f, item.gameObject.gameObject.transform.forward, 1 + Vector3.Distance(nextPos, item.position.position), LayerCtrl.instance.SceneMask | LayerCtrl.instance.TankMask))
                {
                    item.ReplacePosition(pos + item.gameObject.gameObject.transform.forward * item.charging.speed * (1.0f / FPSCtrl.FPS));
                }
                else
                {
                    item.RemoveCharging();
                    if (item.isChargeEffect)
                    {
                        item.isChargeEffect = false;
                    }
                }
            }
            else
            {
                if (!characterCtrlDic.ContainsKey(item.iD.ID))
                {
                    characterCtrl = item.characterMove.value.gameObject.gameObject.GetComponent<CharacterController>();
                    // With no CharacterController nothing is cached, so the tank does not move
                    // this frame and the lookup repeats next frame.
                    if (characterCtrl != null)
                    {
                        characterCtrlDic.Add(item.iD.ID, characterCtrl);
                    }
                }

                if (characterCtrlDic.ContainsKey(item.iD.ID))
                {
                    characterCtrlDic[item.iD.ID].Move(item.gameObject.gameObject.transform.forward * item.charging.speed / FPSCtrl.FPS);
                    // Position takes the controller's x and z after Move has resolved collisions,
                    // with y pinned at 0.
                    item.ReplacePosition(new Vector3(characterCtrlDic[item.iD.ID].transform.position.x, 0.0f, characterCtrlDic[item.iD.ID].transform.position.z));
                }
            }
        }
    }
}
