/// <summary> 科技中心
/// </summary>
public class SBuildingTech : SBuilding {
	public DBBuildingFeatureTech featureData;	// 即岛屿格子数据里的同一对象
}
