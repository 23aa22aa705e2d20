/*
 * Handles taps, drags and long presses on the scene background. A press arms a long-press timer,
 * and a release cancels it. A click that ends a drag or a long press is swallowed. Any other click
 * goes to the registered callback if there is one, else to the unit under the last camera hit, and
 * otherwise deselects the current building.
 */
using UnityEngine;

/// <summary> 背景点触
/// </summary>
public class SBackGround : UIEventListener {
    public static SBackGround self;
    public DelegateWithParam onClickCallback;
    private bool isDrag = false;
    private bool isLongPress = false;
	public SBackGround() {
        // self points to the most recently constructed instance.
        self = this;
    }

    public new void OnClick () {
        if(!GlVar.newGuidMode && NPanelGuidMask.self.isActive){
            NPanelGuidMask.self.hidePanel();
        }
        // The timer is cancelled before the early returns, so a click never leaves a long press
        // pending.
        CancelInvoke("doLongPress");
        if(isDrag || isLongPress){
            isDrag = false;
            isLongPress = false;
            return;
        }
        if(onClickCallback != null){
            onClickCallback(MyMainCamera.lastHit);
            return;
        }
        SUnit unit = SGrid4Terrain.self.getUnit(MyMainCamera.lastHit.point);
        if (unit != null) {
            ((SUnitScene)unit).OnClick();
            return;
        }else{
            releaseBuilding();
        }
    }

    /// <summary> 释放建筑
    /// </summary>
    public void releaseBuilding(){
        // Restores the no-selection state: it clears the selection, hides the arrows, menu and
        // grid, re-enables the island colliders, resets the camera's event mask to ground and
        // buildings, and re-enables screen touch.
        GlVar.setSelectedBuilding(null);
        SFourWayArrow.hide();
        NPanelMain.self().refreshBuildingPoc();
        NPanelMain.self().hideMenu();
        SIsland.self.gridRoot.hide();
        SIsland.self.setColliderValid();
        Cfg.self.s_MainCamera.eventReceiverMask = Cfg.self.s_GroundAndBuilding;
        Cfg.self.u_PanelScreenTouch.enabled = true;
    }

    private void OnDrag (Vector2 delta) {
        // Once a long press has started, dragging no longer sets the drag flag, so the repeating
        // long press keeps going.
        if(!isLongPress){
            isDrag = true;
        }
    }

    private void OnPress(bool isPressed){
        if(isPressed){
            isLongPress = false;
            isDrag = false;
            // Holding for 0.5 seconds fires the first long press.
            Invoke("doLongPress", 0.5f);
        }else{
            Cfg.self.u_PanelScreenTouch.canMove = true;
            CancelInvoke("doLongPress");
        }
    }

    private void doLongPress(){
        // Long press works only in fight mode and only if no drag has begun. While the press is
        // held, it locks camera panning and resends the last hit every 0.2 seconds until release
        // cancels the timer.
        if(GlVar.gameMode != GameMode.fight) return;
			if(isDrag) return;
			isLongPress = true;
			Cfg.self.u_PanelScreenTouch.canMove = false;
			if(onClickCallback != null){
				onClickCallback(MyMainCamera.lastHit);
			}
			Invoke("doLongPress", 0.2f);// 再准备长按
		
    }
}
