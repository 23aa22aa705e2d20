/*
 * A drag-and-drop container surface; dropping an object on it runs an empty handler, so drops
 * change nothing.
 */
using UnityEngine;

public class GridSurface : MyDragDropContainer {
	public override void OnDropProc (Transform obj, Collider collider) {

	}
}
