/*
 * Drop target whose OnDropProc does nothing unless a subclass overrides it.
 */
using UnityEngine;

/// <summary> 拖放目标
/// </summary>
public class MyDragDropContainer : MonoBehaviour {
	public virtual void OnDropProc(Transform obj, Collider collider) {
	}
}
