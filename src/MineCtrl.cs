/*
 * A mine explodes when any tank other than its owner enters its trigger, the owner being the tank
 * that shares its ID. Exploding marks the mine entity for destruction, spawns a pooled effect with
 * a sound, and queues damage on every non-invincible foreign tank within mineValue.r.
 */
using UnityEngine;
using Entitas;
using Entitas.Unity;
using System.Collections.Generic;
using PathologicalGames;

public class MineCtrl : MonoBehaviour
{
    public GameObject ps;
    private int id;
    private GameEntity tankEntity;

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.HasEntity() && col.gameObject.GetEntity().isTank && col.gameObject.GetEntity().iD.ID != gameObject.GetEntity().iD.ID)
        {
            Bomb();
        }

    }

    public void Bomb()
    {
        gameObject.GetEntity().isDestroy = true;
        //播放炸弹的爆炸特效
        PlayEffect();
        //碰撞到的坦克进行血量的计算
        RaycastHurt();
    }
    //播放特效的方法
    private void PlayEffect()
    {
        PoolManager.Pools["p"].Spawn(ps, transform.position + Vector3.up * 0.15f, Quaternion.identity);


        DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget ("小爆炸", transform.position + Vector3.up * 0.15f,GlobalPersistanceData.Instance.SFXVolume);
    }

    //血量的运算
    private void RaycastHurt()
    {
        // Only the tank mask is queried, and the loop again skips the owner's ID.
        Collider[] cols = Physics.OverlapSphere(transform.position, gameObject.GetEntity().mineValue.r, LayerCtrl.instance.TankMask);

        
        foreach (Collider col in cols)
        {
            if (col.gameObject.layer == LayerCtrl.instance.TankLayer && col.gameObject.GetEntity().iD.ID != gameObject.GetEntity().iD.ID)
            {
                tankEntity = col.gameObject.GetEntity();
                if (!tankEntity.isInvincible) 
				{
					// Damage is appended to the tank's pending list, reusing it when present, and
					// the component is replaced so the change registers; damDown scales it, so
					// hurtValue 30 with damDown 0.5 queues -15.
					List<UpdateHealthObject> list = null;

					if (col.gameObject.GetEntity ().hasUpdateHealth) {
						if (tankEntity.updateHealth.updateHealthList != null) {
							list = tankEntity.updateHealth.updateHealthList;
						} else {
							list = new List<UpdateHealthObject> ();
						}
					} else {
						list = new List<UpdateHealthObject> ();
					}

					UpdateHealthObject uho = new UpdateHealthObject ();
					uho.attackID = gameObject.GetEntity ().iD.ID;
					uho.updateType = UpdateHealthType.mine;
					if (tankEntity.hasDamDown) {
						uho.health = -gameObject.GetEntity ().mineValue.hurtValue * tankEntity.damDown.value;
					} else {
						uho.health = -gameObject.GetEntity ().mineValue.hurtValue;
					}
					list.Add (uho);
					tankEntity.ReplaceUpdateHealth (list);
                    // Records the mine's name and ID as the damage source.
                    tankEntity.ReplaceHurtByWho(gameObject.GetEntity().name.name, gameObject.GetEntity().iD.ID);
                }
            }
        }
    }
    //缓存池调用的方法
    private void DestroyMyself()
    {
        // Returns the mine to pool p instead of destroying it.
        PoolManager.Pools["p"].Despawn(gameObject.transform);
    }

}
