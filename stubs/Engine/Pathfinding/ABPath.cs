// Stand-in for Pathfinding.ABPath (A* Pathfinding 3.x): a path from a start point to an end point.
using UnityEngine;

namespace Pathfinding {
	public class ABPath : Path {
		public Vector3 startPoint;
		public Vector3 endPoint;

		public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback) {
			return new ABPath { startPoint = start, endPoint = end, callback = callback };
		}
	}
}
