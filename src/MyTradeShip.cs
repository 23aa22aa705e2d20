/*
 * Advances a fraction along its route each frame by maxSpeed·deltaTime/length and wraps past 1.
 * For example, speed 1, length 10 and 0.1 s add 0.01. It waits for tradePlay and a positive
 * length.
 */
using UnityEngine;

/// <summary> 沿贸易路线循环行驶的船(鸟也用它)
/// </summary>
public class MyTradeShip : MonoBehaviour {
	public MyTradeRoute tradeRouteMain;
	public float maxSpeed = 1f;	// 每秒走的距离
	public float finishPercent = 0;	// 走过的比例 0..1
	bool isPlaying = false;

	public void tradePlay() {
		isPlaying = true;
	}

	void Update() {
		if (!isPlaying || tradeRouteMain.length <= 0) return;
		finishPercent += maxSpeed * Time.deltaTime / tradeRouteMain.length;
		if (finishPercent > 1) {
			finishPercent -= 1;
		}
		transform.position = tradeRouteMain.getPoint(finishPercent);
	}
}
