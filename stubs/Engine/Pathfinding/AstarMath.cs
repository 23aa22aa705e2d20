// Stand-in for AstarMath (A* Pathfinding 3.x): the two helpers AIPath2 uses.
using UnityEngine;

public static class AstarMath {
	public static float Clamp01(float value) {
		return Mathf.Clamp01(value);
	}

	// a→b 线上离 p 最近的点的比例（不截断）：dot(p-a,b-a)/|b-a|²
	public static float NearestPointFactor(Vector3 lineStart, Vector3 lineEnd, Vector3 point) {
		Vector3 dir = lineEnd - lineStart;
		return Vector3.Dot(point - lineStart, dir) / dir.sqrMagnitude;
	}
}
