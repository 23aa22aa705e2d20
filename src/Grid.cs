using UnityEngine;

/// <summary> 岛屿的方格：格子索引 gIndex = 行 * width + 列，格子 (0,0) 的角在 origin，行沿 z，列沿 x
/// </summary>
public class Grid {
	public const int width = 40;	// 每行(列)格数，40 x 40
	public float cellSize = 1f;
	public Vector3 origin = Vector3.zero;

	/// <summary> 点所在的格子，在网格外时为 -1
	/// </summary>
	public int GetCellIndex(Vector3 pos) {
		int col = Mathf.FloorToInt((pos.x - origin.x) / cellSize);
		int row = Mathf.FloorToInt((pos.z - origin.z) / cellSize);
		if (col < 0 || col >= width || row < 0 || row >= width) {
			return -1;
		}
		return row * width + col;
	}

	public Vector3 GetCellCenter(int index) {
		return origin + new Vector3((index % width + 0.5f) * cellSize, 0, (index / width + 0.5f) * cellSize);
	}
}
