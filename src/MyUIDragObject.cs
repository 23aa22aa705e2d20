using UnityEngine;

/// <summary> 全屏拖动，移动相机
/// </summary>
public class MyUIDragObject : MonoBehaviour {
	public bool canMove = true;
}
