/*
 * Explore-mode player component. Each constructed instance overwrites the static self.
 */
using UnityEngine;

/// <summary> 探索模式下的玩家
/// </summary>
public class SExplorePlayer : MonoBehaviour {
	public static SExplorePlayer self;

	public SExplorePlayer() {
		self = this;
	}
}
