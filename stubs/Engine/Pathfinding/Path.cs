// Stand-in for Pathfinding.Path (A* Pathfinding 3.x): the result points and the error flag; no pooling (Claim/Release do nothing).
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	public class Path {
		public List<Vector3> vectorPath = new List<Vector3>();
		public bool error;
		internal OnPathDelegate callback;

		public void Claim(object o) {
		}

		public void Release(object o) {
		}
	}
}
