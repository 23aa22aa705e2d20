/// <summary> 金矿/油井
/// </summary>
public class SBuildingRes : SBuilding {
	public DBBuildingFeatureRes featureData;	// 即岛屿格子数据里的同一对象
}
