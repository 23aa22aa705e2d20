// Stand-in for NGUI 2.x UITable (with the game's resetPosition): nothing is laid out.
using UnityEngine;

public class UITable : MonoBehaviour {
	public bool repositionNow;

	public void resetPosition() {
	}
}
