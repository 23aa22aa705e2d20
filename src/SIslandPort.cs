using UnityEngine;

/// <summary> 岛屿港口
/// </summary>
public class SIslandPort : MonoBehaviour {
}
