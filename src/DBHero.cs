/*
 * Holds one island hero as a gid and a state, both stored NumEx-encoded and decoded on each read.
 * ToMap and parse round-trip it through a Hashtable. parse gives null for a null map and 0 for a
 * missing key.
 */
using System.Collections;

/// <summary>
/// description:岛上的英雄
/// </summary>
public class DBHero {
	int _gid;
	int _state;

	public int gid{
		get{
			return NumEx.bio2Int(_gid);
		}
		set{
			_gid = NumEx.int2Bio(value);
		}
	}
	public int state{ // DBConstDefine.HEROS_STATE_DEFEND = 防守中
		get{
			return NumEx.bio2Int(_state);
		}
		set{
			_state = NumEx.int2Bio(value);
		}
	}

	public DBHero(){
		gid = 0;
		state = 0;
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable();
		map["gid"] = gid;
		map["state"] = state;
		return map;
	}

	public static DBHero parse(Hashtable map){
		if (map == null)
			return null;
		DBHero h = new DBHero();
		h.gid = MapEx.getInt(map, "gid");
		h.state = MapEx.getInt(map, "state");
		return h;
	}
}
