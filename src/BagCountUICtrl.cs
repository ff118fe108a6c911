/*
 * Shows the local player's shell slots. Slots up to the tank's bagCount are shown and the rest
 * hidden; slots below currentBagCount get hasShell and the other visible ones get noShell.
 * OnEnable draws once from the group, then add and update events redraw; OnDisable removes those
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using Entitas;
using DarkTonic.MasterAudio;

public class BagCountUICtrl : MonoBehaviour {

    GameContext gamectx;

    IGroup<GameEntity> bags;

    public Transform context;

    public GameObject[] item;

    public Sprite hasShell;
    public Sprite noShell;

    private void OnEnable() {
        gamectx = Contexts.sharedInstance.game;
        // Entities in this group have Tank, BagCount and CurrentBagCount together, so the handlers
        // can read bagCount and currentBagCount directly.
        bags = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.BagCount, GameMatcher.CurrentBagCount));
        InitUI();
        // Handlers are attached after InitUI, so the first draw comes from the group's current
        // contents and later changes arrive as events.
        bags.OnEntityAdded += BagCountAdd;
        bags.OnEntityUpdated += BagCountUpdate;
    }

    private void OnDisable() {
        
        bags.OnEntityUpdated -= BagCountUpdate;
        bags.OnEntityAdded -= BagCountAdd;
    }

    void BagCountAdd(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
        // Only the entity whose ID matches MyInfoData.ID drives the display; events for other
        // tanks are ignored.
        if (entity.iD.ID == MyInfoData.ID) {
            // Slots are indexed directly, so bagCount must not exceed item.Length; with bagCount 3
            // and five items, slots 0 to 2 show and 3 to 4 hide.
            for (int i = 0; i < entity.bagCount.bagCount; i++) {
                item[i].SetActive(true);
            }
            
            for(int j = entity.bagCount.bagCount; j < item.Length; j++) {
                item[j].SetActive(false);
            }
            for (int i = 0; i < entity.currentBagCount.value; i++) {
                item[i].GetComponent<Image>().sprite = hasShell;
            }
            // With currentBagCount 1 and bagCount 3, slot 0 gets hasShell and slots 1 and 2 get
            // noShell.
            for (int i = entity.currentBagCount.value; i < entity.bagCount.bagCount; i++) {
                item[i].GetComponent<Image>().sprite = noShell;
            }
        }
    }
    private void OnDestroy() {
    }

    void InitUI() {
        
        foreach(var entity in bags.GetEntities()) {
            if (entity.iD.ID == MyInfoData.ID) {
                for (int i = 0; i < entity.bagCount.bagCount; i++) {
                    item[i].SetActive(true);
                }
           
                for (int i = entity.bagCount.bagCount; i < item.Length; i++) {
                    item[i].SetActive(false);
                }

                for(int i = 0; i < entity.currentBagCount.value; i++) {
                    item[i].GetComponent<Image>().sprite = hasShell;
                }
               
                for (int i = entity.currentBagCount.value; i < entity.bagCount.bagCount; i++) {
                    item[i].GetComponent<Image>().sprite = noShell;
                }
                // Stops at the first matching entity, so only one tank's slots are drawn.
                break;
            }
        }
        

    }

    void BagCountUpdate(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        if (entity.iD.ID == MyInfoData.ID) {
            // ShellReady plays on every update that leaves currentBagCount at zero, at this
            // object's position with the stored SFX volume.
            if(entity.currentBagCount.value == 0) {
                MasterAudio.PlaySound3DAtVector3AndForget("ShellReady", transform.position, GlobalPersistanceData.Instance.SFXVolume);
            }
            for (int i = 0; i < entity.bagCount.bagCount; i++) {
                item[i].SetActive(true);
            }

            for (int i = entity.bagCount.bagCount; i < item.Length; i++) {
                item[i].SetActive(false);
            }

            for (int i = 0; i < entity.currentBagCount.value; i++) {
                item[i].GetComponent<Image>().sprite = hasShell;
            }
            for (int i = entity.currentBagCount.value; i < entity.bagCount.bagCount; i++) {
                item[i].GetComponent<Image>().sprite = noShell;
            }
        }
    }

    void Update() {
    }
}
