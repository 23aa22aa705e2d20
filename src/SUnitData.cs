/// <summary> 场景单位的数据
/// </summary>
public class SUnitData {
	public enum State {
		normal,
		building,	// 建造或升级中
		moving,		// 正在移动位置
	}

	public int gid;
	public int bid;
	public int lev;
	public State state = State.normal;
}
