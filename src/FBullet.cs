/*
 * Moves a projectile each frame from where it was fired to a hit point one unit above the target.
 * Unlocked shots follow a lifted arc until they cover the straight distance, then finish with the
 * straight step that locked shots use. Locked shots refresh the hit point from the live target
 * each frame. On arrival the bullet snaps to the point, stops and calls onFinish once.
 */
using UnityEngine;

/// <summary> 飞行中的子弹：跟踪目标(lockTarget)或沿抛物线飞到落点，到达后回调 onFinish(this)
/// </summary>
public class FBullet : MonoBehaviour {
	public object callbackPara;
	public SUnit targetUnit;	// 目标单位，可能为 null
	public Transform target;
	public int targetobjID;	// target.GetInstanceID()
	public Vector3 hitPoint;	// 落点
	float speed;
	float height;	// 抛物线最高点的高度
	Vector3 from;
	float flown = 0;	// 沿起点到落点已飞的距离
	bool lockTarget;	// 跟踪目标
	bool isFlying = false;
	DelegateWithParam onFinish;

	public void fire(Transform target, float speed, float height, bool rotate, DelegateWithParam onFinish, bool isOffense, bool lockTarget) {
		this.target = target;
		targetUnit = target.GetComponent<SUnit>();
		targetobjID = target.GetInstanceID();
		hitPoint = target.position + Vector3.up;
		this.speed = speed;
		this.height = height;
		from = transform.position;
		flown = 0;
		this.onFinish = onFinish;
		this.lockTarget = lockTarget;
		isFlying = true;
	}

	void Update() {
		if (!isFlying) return;
		if (!lockTarget) {
			float dist = (hitPoint - from).magnitude;
			flown += speed * Time.deltaTime;
			if (flown < dist) {
				float f = flown / dist;
				// The lift is 4·height·f·(1−f): zero at both ends and height at mid-flight. For
				// example, height 2 at f 0.5 adds 2 units. A zero dist skips this branch, so there
				// is no divide by zero.
				transform.position = from + (hitPoint - from) * f + Vector3.up * height * 4 * f * (1 - f);
				return;
			}
		} else if (target != null) {
			hitPoint = target.position + Vector3.up;
		}
		Vector3 dir = hitPoint - transform.position;
		float step = speed * Time.deltaTime;
		if (dir.magnitude > step) {
			transform.position = transform.position + dir.normalized * step;
			return;
		}
		transform.position = hitPoint;
		isFlying = false;
		onFinish(this);
	}
}
