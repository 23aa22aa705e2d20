using UnityEngine;

/// <summary> 播放一次动画，结束时回调 onFinish(this)。没有动画数据，激活后的下一帧即结束
/// </summary>
public class AnimationProc : MonoBehaviour {
	public delegate void FinishCallback(object obj);

	public FinishCallback onFinish;
	public object callbackPara;
	bool isPlaying = false;

	void OnEnable() {
		isPlaying = true;
	}

	void Update() {
		if (!isPlaying) return;
		isPlaying = false;
		if (onFinish != null) {
			onFinish(this);
		}
	}
}
