using UnityEngine;

/// <summary> 战斗控制
/// </summary>
public class FBattle : MonoBehaviour {
	public static FBattle self;

	public enum Type {
		none,	// 没有战斗(自己的岛)
		pve,	// 打NPC(不计杯数)
	}

	public Type type = Type.none;

	public FBattle() {
		self = this;
	}
}
