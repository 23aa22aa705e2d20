using UnityEngine;

/// <summary> 场景里所有单位的基类
/// </summary>
public class SUnit : MonoBehaviour {
	public bool isDead = false;

	// 模型主体：没有模型，就是自己的 transform
	public Transform mbody {
		get { return transform; }
	}
}
