/*
 * Makes the camera follow the local player's tank through Entitas group events rather than
 * polling. Start subscribes five handlers and OnDestroy removes them. addPosition runs once, for
 * the tank whose ID equals MyInfoData.ID: it centres the camera on that tank and records the
 * offset and zoom direction. move, moveY and upSkillmoveY then change TargetPos, and LateUpdate
 * eases the transform toward it each frame; a charging local tank shakes the first child.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;

public class CameraCtrl : MonoBehaviour {
    /// <summary>
    /// Where LateUpdate eases the camera to; move sets only x and z, moveY shifts it along
    /// moveYDirection.
    /// </summary>
    Vector3 TargetPos;
    Vector3 offset = Vector3.zero;
    Vector3 pos = Vector3.zero;
    /// <summary>
    /// Unit vector from tank to camera, set in addPosition; while it is zero the zoom handlers
    /// change nothing.
    /// </summary>
    Vector3 moveYDirection = Vector3.zero;//Y移动方向
    /// <summary>
    /// Static and reset in Start; move adds it to the tracked x and z.
    /// </summary>
    public static Vector3 upSkillMove = Vector3.zero;
    public float value;
    // Use this for initialization
    void Start () {
        upSkillMove = Vector3.zero;
        TargetPos = transform.position;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position))
               .OnEntityAdded += addPosition;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.Position))
               .OnEntityUpdated += move;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.CameraDistance))
               .OnEntityUpdated += moveY;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.CameraPositionChangeValue))
               .OnEntityUpdated += upSkillmoveY;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Charging))
              .OnEntityAdded += ShakeCamera;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void LateUpdate() {
        if (transform.position != TargetPos) {
            if (Vector3.Distance(transform.position, TargetPos) > 0.01f) {
                // Eases with factor 0.2 times FPSCtrl.lerpValue, then snaps within 0.01 so the
                // approach ends.
                transform.position = Vector3.Lerp(transform.position, TargetPos, 0.2f * FPSCtrl.lerpValue);
            }
            else {
                transform.position = TargetPos;
            }
        }
    }
    void OnDestroy() {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position))
               .OnEntityAdded -= addPosition;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.Position))
               .OnEntityUpdated -= move;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.CameraDistance))
               .OnEntityUpdated -= moveY;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Camera, GameMatcher.CameraPositionChangeValue))
               .OnEntityUpdated -= upSkillmoveY;
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Charging))
              .OnEntityAdded -= ShakeCamera;
    }
    [ContextMenu("添加委托")]
    void AddDelegate() {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position))
               .OnEntityAdded += addPosition;
    }
    [ContextMenu("移除委托")]
    void RemoveAddDelegate() {
        Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position))
               .OnEntityAdded -= addPosition;
    }
    /// <summary>
    /// 添加坐标
    /// </summary>
    void addPosition(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
        if (entity.iD.ID == MyInfoData.ID) {
            // resetCameraPosition returns tank minus the floor point under the camera's view.
            // Example: ray hit (2,0,5), tank (0,0,0) gives (-2,0,-5), moving the camera's x and z
            // so its ray lands on the tank.
            offset = resetCameraPosition(entity.position.position);
            TargetPos.x = (TargetPos + offset).x;
            TargetPos.z = (TargetPos + offset).z;
            transform.position = TargetPos;
            moveYDirection = (transform.position - entity.position.position).normalized;
            // Recomputed as camera minus tank after the shift; move keeps this offset from then
            // on.
            offset = transform.position - entity.position.position;
            // Unsubscribes after the first match so later tanks cannot recentre the camera.
            Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.Position))
                   .OnEntityAdded -= addPosition;
        }
    }

    void ShakeCamera(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component) {
        if (entity.iD.ID == MyInfoData.ID) {
            // Shakes child 0 so the parent position driven by LateUpdate is untouched; completion
            // resets the child to local zero.
            transform.GetChild(0).DOShakePosition(1f, new Vector3(0.15f, 0.15f, 0.15f), 25, 90f, false, true).OnComplete(ShakeCameraComplete);
        }
    }

    void ShakeCameraComplete() {
        transform.GetChild(0).localPosition = Vector3.zero;
    }
    
    /// <summary>
    /// 移动坐标
    /// </summary>
    void move(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        TargetPos.x = (entity.position.position + offset + upSkillMove).x;
        TargetPos.z = (entity.position.position + offset + upSkillMove).z;
    }
    /// <summary>
    /// 偏移的Y的位置
    /// </summary>
    void moveY(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        // Moves by (requested distance minus current TargetPos.y) along moveYDirection; example:
        // distance 12, y 10 moves 2 units. The next move call overwrites x and z.
        TargetPos += moveYDirection * (entity.cameraDistance.value - TargetPos.y);

    }

    void upSkillmoveY(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
        // Stored only; it takes effect at the next move call.
        upSkillMove = moveYDirection * entity.cameraPositionChangeValue.changeValue;
    }
    [ContextMenu("测试下")]
    public void setTargetPos() {
        TargetPos += moveYDirection * value;
    }

    /// <summary>
    /// 根据坦克位置重新定位相机位置
    /// </summary>
    Vector3 resetCameraPosition(Vector3 tankPosition) {
        //相机当前位置射线 world坐标原点不确定
        Vector3 currentCameraPosition = Vector3.zero;
        Vector3 screenPoint = Vector3.zero;

        // Orthographic: screen point of the camera's own position; perspective: the screen centre.
        if (Camera.main.orthographic) {
            currentCameraPosition = Camera.main.transform.position;
            screenPoint = Camera.main.WorldToScreenPoint(currentCameraPosition);

        } else {
            screenPoint = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        }

        Ray currentCameraPositionRay = Camera.main.ScreenPointToRay(screenPoint);
        // Takes the first hit at y ≤ 0.001 that is not the tank's exact position as the floor;
        // with no such hit the point stays zero and the result equals tankPosition.
        RaycastHit[] raycastList = Physics.RaycastAll(currentCameraPositionRay);
        //相机当前位置射线碰撞地板point
        Vector3 currentCameraPositionRayHitPoint = Vector3.zero;
        if (raycastList.Length > 0) {
            foreach (var c in raycastList) {
                if (c.point.y <= 0.001f && tankPosition != c.point) {
                    currentCameraPositionRayHitPoint = c.point;
                    break;
                }
            }
        }
        return tankPosition - currentCameraPositionRayHitPoint;

    }
}
