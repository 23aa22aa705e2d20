/*
 * Times length seconds of Time.deltaTime from each enable, then stops and calls onFinish once with
 * this component; disabling and re-enabling restarts the count from zero.
 */
using UnityEngine;

/// <summary> 激活时播放一次动画，length 秒后回调 onFinish(this)(没有动画数据，只计时)
/// </summary>
public class AnimationProc : MonoBehaviour {
	public delegate void FinishCallback(object obj);

	public FinishCallback onFinish;
	public object callbackPara;
	public float length = 0.5f;	// 动画长度(秒)
	bool isPlaying = false;
	float time = 0;

	void OnEnable() {
		isPlaying = true;
		time = 0;
	}

	void Update() {
		if (!isPlaying) return;
		time += Time.deltaTime;
		if (time < length) return;
		isPlaying = false;
		if (onFinish != null) {
			onFinish(this);
		}
	}
}
