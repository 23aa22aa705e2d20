/// <summary> 探索模式工具
/// </summary>
public class ExpUtl {
	/// <summary> 清除探索时散落的金币(没有模型，无可清除)
	/// </summary>
	public static void cleanGolds() {
	}
}
