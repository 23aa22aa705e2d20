/// <summary> 战争模式
/// </summary>
public class WarMode {
	// 防守模式即在自己的主岛上
	public const GameMode DEFEND_MODE = GameMode.main;
}
