// Stand-in for Pathfinding.GridGraph (A* Pathfinding 3.x): width × depth square cells of nodeSize around center, searched with an 8-neighbour A*.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	public class GridGraph {
		// 默认同岛屿的 Grid：40 x 40 格，每格 1，角在原点
		public int width = 40;
		public int depth = 40;
		public float nodeSize = 1;
		public Vector3 center = new Vector3(20, 0, 20);
		/// <summary>
		/// Walkability is given here per cell by hand, while A* Pathfinding's grid graph finds it
		/// by testing each cell for obstacles when it scans, so nothing in the scene ever blocks a
		/// cell in this stub.
		/// </summary>
		public bool[] walkable;	// 索引 z * width + x；null 时全部可走

		Vector3 corner {
			get { return center - new Vector3(width * nodeSize / 2, 0, depth * nodeSize / 2); }
		}

		bool canWalk(int x, int z) {
			return x >= 0 && x < width && z >= 0 && z < depth && (walkable == null || walkable[z * width + x]);
		}

		Vector3 cellCenter(int i) {
			return corner + new Vector3((i % width + 0.5f) * nodeSize, 0, (i / width + 0.5f) * nodeSize);
		}

		// 离点最近的可走格（点所在的格可走时就是它），没有可走格时 -1
		int nearest(Vector3 p) {
			Vector3 local = (p - corner) / nodeSize;
			int x = Mathf.FloorToInt(local.x), z = Mathf.FloorToInt(local.z);
			if (canWalk(x, z)) return z * width + x;
			int best = -1;
			float bestDist = float.MaxValue;
			for (int i = 0; i < width * depth; i++) {
				Vector3 d = cellCenter(i) - p;
				float dist = d.x * d.x + d.z * d.z;
				if (canWalk(i % width, i / width) && dist < bestDist) {
					best = i;
					bestDist = dist;
				}
			}
			return best;
		}

		// A*：vectorPath 填起点格到终点格的格中心；不连通时 error = true。斜走时两侧的格都要可走（不切角）
		internal void calculate(ABPath p) {
			p.vectorPath.Clear();
			int start = nearest(p.startPoint), end = nearest(p.endPoint);
			if (start < 0 || end < 0) {
				p.error = true;
				return;
			}
			float[] cost = new float[width * depth];
			int[] from = new int[width * depth];
			for (int i = 0; i < cost.Length; i++) cost[i] = float.MaxValue;
			PriorityQueue<int, float> open = new PriorityQueue<int, float>();
			cost[start] = 0;
			from[start] = -1;
			open.Enqueue(start, 0);
			while (open.Count > 0) {
				int cur = open.Dequeue();
				if (cur == end) break;
				int cx = cur % width, cz = cur / width;
				for (int dx = -1; dx <= 1; dx++) {
					for (int dz = -1; dz <= 1; dz++) {
						int nx = cx + dx, nz = cz + dz;
						if ((dx == 0 && dz == 0) || !canWalk(nx, nz) || !canWalk(cx + dx, cz) || !canWalk(cx, cz + dz)) continue;
						int n = nz * width + nx;
						float c = cost[cur] + (dx != 0 && dz != 0 ? 1.41421356f : 1);
						if (c >= cost[n]) continue;
						cost[n] = c;
						from[n] = cur;
						int hx = Math.Abs(nx - end % width), hz = Math.Abs(nz - end / width);
						open.Enqueue(n, c + Math.Max(hx, hz) + 0.41421356f * Math.Min(hx, hz));
					}
				}
			}
			if (cost[end] == float.MaxValue) {
				p.error = true;
				return;
			}
			for (int i = end; i >= 0; i = from[i]) p.vectorPath.Insert(0, cellCenter(i));
		}
	}
}
