/// <summary> 金库/油库
/// </summary>
public class SBuildingResStore : SBuilding {
	public int storedRes = 0;	// 存储的资源数
}
