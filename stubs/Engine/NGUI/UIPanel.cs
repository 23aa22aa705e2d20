// Stand-in for NGUI 2.x UIPanel: Refresh redraws nothing.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public void Refresh() {
	}
}
