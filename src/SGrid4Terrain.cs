/*
 * Terrain grid for the island. A GridComponent added in Awake maps cell indices to world
 * positions, and units maps each occupied index to its unit.
 */
using System.Collections;
using UnityEngine;

/// <summary> 地形网格：格子上的单位、随机目的地
/// </summary>
public class SGrid4Terrain : MonoBehaviour {
	public static SGrid4Terrain self;

	public enum TerrainType {
		land,
		sea,
	}

	public GridComponent grid;
	public Hashtable units = new Hashtable();	// gIndex -> SUnit，SIsland.init 填

	public SGrid4Terrain() {
		self = this;
	}

	void Awake() {
		grid = gameObject.AddComponent<GridComponent>();
	}

	/// <summary> 随机一个没有单位的格子中心(没有地形数据，各种地形一样)
	/// </summary>
	public Vector3 ChooseRandomDestination(TerrainType t) {
		int idx;
		do {
			// Indices run from 0 to width*width-1 inclusive, and draws repeat until one has no
			// entry in units.
			idx = NumEx.NextInt(0, Grid.width * Grid.width - 1);
		} while (units[idx] != null);
		return grid.grid.GetCellCenter(idx);
	}

	/// <summary> 点所在格子上的单位，没有则 null
	/// </summary>
	public SUnit getUnit(Vector3 pos) {
		// `as` yields null both for an empty cell and for an entry that is not an SUnit.
		return units[grid.grid.GetCellIndex(pos)] as SUnit;
	}
}
