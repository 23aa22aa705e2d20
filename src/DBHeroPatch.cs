/*
 * Holds a count (num) of hero pieces for one gid, stored NumEx-encoded. ToMap and parse round-trip
 * it through a Hashtable keyed "gid" and "num", and DBUser.parse files each result under its gid.
 */
using System.Collections;

/// <summary>
/// description:英雄碎片(gid: 1 生命, 2 伤害, 3 攻速)
/// </summary>
public class DBHeroPatch {
	int _gid;
	int _num;

	public int gid{
		get{
			return NumEx.bio2Int(_gid);
		}
		set{
			_gid = NumEx.int2Bio(value);
		}
	}
	public int num{
		get{
			return NumEx.bio2Int(_num);
		}
		set{
			_num = NumEx.int2Bio(value);
		}
	}

	public DBHeroPatch(){
		gid = 0;
		num = 0;
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable();
		map["gid"] = gid;
		map["num"] = num;
		return map;
	}

	public static DBHeroPatch parse(Hashtable map){
		if (map == null)
			return null;
		DBHeroPatch p = new DBHeroPatch();
		p.gid = MapEx.getInt(map, "gid");
		p.num = MapEx.getInt(map, "num");
		return p;
	}
}
