/// <summary> 战船
/// </summary>
public class SShip : SUnit {
	public int gid;	// 兵种，对象池按它归还
}
