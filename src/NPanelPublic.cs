using UnityEngine;

/// <summary> 万用panel: host of the shared widgets (alert, toast, wheel)
/// </summary>
public class NPanelPublic : MonoBehaviour {
	public void reset() {
		NHotWheel.hideImm();
	}
}
