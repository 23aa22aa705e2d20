/*
 * Holds one stack of units owned by the island: type, gid, the arsenal bid it belongs to, count
 * and level, all NumEx-encoded, plus an isLock UI flag. ToMap and parse round-trip every field,
 * isLock included, through a Hashtable, and missing keys read as 0 or false.
 * DBIsland.getShipNumbyBID sums num across stacks that share a gid and bid.
 */
using System.Collections;

/// <summary>
/// description:岛上拥有的兵(船)
/// </summary>
public class DBIslandUnit {
	int _type;
	int _gid;
	int _bid;
	int _num;
	int _lev;

	public int type{ // 1000 = 船
		get{
			return NumEx.bio2Int(_type);
		}
		set{
			_type = NumEx.int2Bio(value);
		}
	}
	public int gid{
		get{
			return NumEx.bio2Int(_gid);
		}
		set{
			_gid = NumEx.int2Bio(value);
		}
	}
	public int bid{ // 所属兵工厂
		get{
			return NumEx.bio2Int(_bid);
		}
		set{
			_bid = NumEx.int2Bio(value);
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
	public int lev{
		get{
			return NumEx.bio2Int(_lev);
		}
		set{
			_lev = NumEx.int2Bio(value);
		}
	}
	public bool isLock; // 界面用:未解锁

	public DBIslandUnit(){
		type = 0;
		gid = 0;
		bid = 0;
		num = 0;
		lev = 0;
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable();
		map["type"] = type;
		map["gid"] = gid;
		map["bid"] = bid;
		map["num"] = num;
		map["lev"] = lev;
		map["isLock"] = isLock;
		return map;
	}

	public static DBIslandUnit parse(Hashtable map){
		if (map == null)
			return null;
		DBIslandUnit u = new DBIslandUnit();
		u.type = MapEx.getInt(map, "type");
		u.gid = MapEx.getInt(map, "gid");
		u.bid = MapEx.getInt(map, "bid");
		u.num = MapEx.getInt(map, "num");
		u.lev = MapEx.getInt(map, "lev");
		u.isLock = MapEx.getBool(map, "isLock");
		return u;
	}
}
