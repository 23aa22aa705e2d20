/// <summary> 主城(司令部)：自带少量存储
/// </summary>
public class SBuildingHeadquarters : SBuilding {
	public int storeGold = 0;
	public int storeOil = 0;
}
