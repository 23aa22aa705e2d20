using System.Collections;
using UnityEngine;

/// <summary> 战船对象池，每个兵种一个空闲列表
/// </summary>
public class WarUnitPool {
	static Hashtable pools = new Hashtable();	// gid -> ArrayList<SShip>

	public static void clean() {
		pools.Clear();
	}

	public static SShip borrowShip(int gid) {
		ArrayList free = pools[gid] as ArrayList;
		SShip ship = null;
		if (free != null && free.Count > 0) {
			ship = (SShip)free[free.Count - 1];
			free.RemoveAt(free.Count - 1);
		} else {
			GameObject go = new GameObject("ship" + gid);
			go.SetActive(false);
			go.transform.parent = SIsland.self.transform;
			ship = go.AddComponent<SShip>();
			ship.gid = gid;
		}
		NGUITools.SetActive(ship.gameObject, true);
		return ship;
	}

	public static void returnShip(SShip ship) {
		NGUITools.SetActive(ship.gameObject, false);
		ArrayList free = pools[ship.gid] as ArrayList;
		if (free == null) {
			free = new ArrayList();
			pools[ship.gid] = free;
		}
		free.Add(ship);
	}
}
