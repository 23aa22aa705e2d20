/*
 * Keeps a polyline of nodes with its cached total length and maps a 0..1 fraction to a point along
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 贸易路线：关键节点连成的折线(没有线可画)
/// </summary>
public class MyTradeRoute : MonoBehaviour {
	public List<Vector3> KeyTradeRouteNodes = new List<Vector3>();
	public float targetAlpha = 1f;
	public bool mIsHadTrade = false;	// 是否贸易路线
	public float length = 0;	// 路线总长

	/// <summary> 节点改变后重算路线长度
	/// </summary>
	public void resetKeyTradeRouteNodes() {
		length = 0;
		for (int i = 1; i < KeyTradeRouteNodes.Count; i++) {
			length += (KeyTradeRouteNodes[i] - KeyTradeRouteNodes[i - 1]).magnitude;
		}
	}

	public void appendKeyTradeRouteNodes(Vector3 node) {
		KeyTradeRouteNodes.Add(node);
		resetKeyTradeRouteNodes();
	}

	/// <summary> 路线上走过 percent(0..1) 处的点
	/// </summary>
	public Vector3 getPoint(float percent) {
		// Walks the segments, subtracting each length until d fits. For nodes (0,0,0), (3,0,0),
		// (3,0,4) the length is 7, so 0.5 gives d 3.5 and the point (3,0,0.5). Past the end it
		// returns the last node, which needs at least one node.
		float d = percent * length;
		for (int i = 1; i < KeyTradeRouteNodes.Count; i++) {
			Vector3 seg = KeyTradeRouteNodes[i] - KeyTradeRouteNodes[i - 1];
			if (d <= seg.magnitude) {
				return KeyTradeRouteNodes[i - 1] + seg.normalized * d;
			}
			d -= seg.magnitude;
		}
		return KeyTradeRouteNodes[KeyTradeRouteNodes.Count - 1];
	}
}
