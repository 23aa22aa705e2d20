/*
 * Reuses ship objects per unit gid. borrowShip takes one from the pool under the gid's string and
 * activates it. returnShip deactivates a ship before handing it back. clean replaces the pool with
 * an empty one.
 */
using UnityEngine;

/// <summary> 战船对象池，每个兵种(gid)一个空闲栈
/// </summary>
public class WarUnitPool {
	static ShipPool pool = new ShipPool();

	public static void clean() {
		pool = new ShipPool();
	}

	public static SShip borrowShip(int gid) {
		SShip ship = pool.borrowObject(gid.ToString());
		NGUITools.SetActive(ship.gameObject, true);
		return ship;
	}

	public static void returnShip(SShip ship) {
		NGUITools.SetActive(ship.gameObject, false);
		pool.returnObject(ship);
	}

	class ShipPool : AbstractObjectPool<SShip> {
		// 新船先不激活，挂在岛下
		public override SShip createObject(string key = null) {
			GameObject go = new GameObject("ship" + key);
			go.SetActive(false);
			go.transform.parent = SIsland.self.transform;
			SShip ship = go.AddComponent<SShip>();
			ship.gid = int.Parse(key);
			return ship;
		}
	}
}
