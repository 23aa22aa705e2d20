/// <summary> 建筑(也包括防御、陷阱、障碍物)
/// </summary>
public class SBuilding : SUnitScene {
	public DBBuilding attr;	// 当前等级的配置
	public bool isUpgrade = false;	// 正在建造或升级
	public long finishBuildTime = 0;	// 建造/升级完成时间(ms)

	public int gid {
		get { return data.gid; }
	}

	public int lev {
		get { return data.lev; }
	}

	/// <summary> 建造/升级剩余的秒数
	/// </summary>
	public long NextLevBuildTimeS {
		get {
			long s = (finishBuildTime - Utl.nowMS()) / 1000;
			return s < 0 ? 0 : s;
		}
	}
}
