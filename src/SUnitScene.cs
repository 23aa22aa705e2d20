using UnityEngine;

/// <summary> 岛上可点选的单位
/// </summary>
public class SUnitScene : SUnit {
	public SUnitData data = new SUnitData();
	public bool isObstruct = false;	// 障碍物(不能移动)

	/// <summary> 失去焦点：正在移动的单位停止移动
	/// </summary>
	public void loseFocus() {
		if (data.state == SUnitData.State.moving) {
			data.state = SUnitData.State.normal;
		}
	}

	/// <summary> 点中：选中该单位
	/// </summary>
	public void OnClick() {
		GlVar.setSelectedBuilding(this);
		NPanelMain.self().refreshBuildingPoc();
	}
}
