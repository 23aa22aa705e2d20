using UnityEngine;

/// <summary> 挂在地形上的网格
/// </summary>
public class GridComponent : MonoBehaviour {
	public Grid grid = new Grid();
}
