/// <summary> 游戏模式
/// </summary>
public enum GameMode {
	normal,		// 岛屿
	explore,	// 探索
	playback,	// 回放(新手引导)
	fight,		// 战斗
	main,		// 自己的主岛
}
