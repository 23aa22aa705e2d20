// Stand-in for AstarPath (A* Pathfinding 3.x): the scene's pathfinder; StartPath queues a path, whose callback runs from a later frame's Update.
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour {
	public static AstarPath active;
	public AstarData astarData = new AstarData();
	List<KeyValuePair<Path, int>> queue = new List<KeyValuePair<Path, int>>();	// 路径和请求时的帧

	public AstarPath() {
		active = this;
	}

	public static void StartPath(Path p, bool pushToFront) {
		active.queue.Add(new KeyValuePair<Path, int>(p, EngineLoop.frame));
	}

	// 算出之前各帧请求的路径，再回调（主线程）
	void Update() {
		while (queue.Count > 0 && queue[0].Value < EngineLoop.frame) {
			Path p = queue[0].Key;
			queue.RemoveAt(0);
			astarData.gridGraph.calculate((ABPath)p);
			if (p.callback != null) p.callback(p);
		}
	}
}
