using UnityEngine;

/// <summary> 军械所
/// </summary>
public class SBuildingArsenal : SBuilding {
	/// <summary> 新增了船(没有船的模型可刷新，只记日志)
	/// </summary>
	public void refreshShip(int gid, int bid, int num) {
		Debug.Log("arsenal " + bid + ": ship " + gid + " +" + num);
	}
}
