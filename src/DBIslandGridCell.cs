/*
 * Holds one placed building or obstacle: grid position, gid, bid, level and build-finish time, all
 * NumEx-encoded, plus an untyped buildingFeatures object. ToMap writes the feature's own map only
 * when it is one of the three known feature types. parse chooses the feature type from the parsed
 * gid, so gid has to be read before the features.
 */
using System.Collections;

/// <summary>
/// description:岛屿格子上的一个建筑或障碍物
/// </summary>
public class DBIslandGridCell {
	int _gIndex;
	int _gid;
	int _bid;
	int _lev;
	long _finishBuildTime;

	public int gIndex{ // 格子位置,也是layoutOfDock的key
		get{
			return NumEx.bio2Int(_gIndex);
		}
		set{
			_gIndex = NumEx.int2Bio(value);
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
	public int bid{ // 建筑id
		get{
			return NumEx.bio2Int(_bid);
		}
		set{
			_bid = NumEx.int2Bio(value);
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
	public long finishBuildTime{ // 建造/升级完成时间(ms),0 = 没有在建造
		get{
			return NumEx.bio2Long(_finishBuildTime);
		}
		set{
			_finishBuildTime = NumEx.Long2Bio(value);
		}
	}
	/// <summary>
	/// 金矿/油井: DBBuildingFeatureRes, 科技中心: DBBuildingFeatureTech, 兵工厂: DBBuildingFeatureArsenal, 其他 null
	/// </summary>
	public object buildingFeatures;

	public DBIslandGridCell(){
		gIndex = 0;
		gid = 0;
		bid = 0;
		lev = 0;
		finishBuildTime = 0;
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable();
		map["gIndex"] = gIndex;
		map["gid"] = gid;
		map["bid"] = bid;
		map["lev"] = lev;
		map["finishBuildTime"] = finishBuildTime;
		// A null or other-typed buildingFeatures leaves the key out entirely rather than writing
		// null.
		if (buildingFeatures is DBBuildingFeatureRes) {
			map["buildingFeatures"] = ((DBBuildingFeatureRes)buildingFeatures).ToMap();
		} else if (buildingFeatures is DBBuildingFeatureTech) {
			map["buildingFeatures"] = ((DBBuildingFeatureTech)buildingFeatures).ToMap();
		} else if (buildingFeatures is DBBuildingFeatureArsenal) {
			map["buildingFeatures"] = ((DBBuildingFeatureArsenal)buildingFeatures).ToMap();
		}
		return map;
	}

	public static DBIslandGridCell parse(Hashtable map){
		if (map == null)
			return null;
		DBIslandGridCell c = new DBIslandGridCell();
		c.gIndex = MapEx.getInt(map, "gIndex");
		c.gid = MapEx.getInt(map, "gid");
		c.bid = MapEx.getInt(map, "bid");
		c.lev = MapEx.getInt(map, "lev");
		c.finishBuildTime = MapEx.getLong(map, "finishBuildTime");
		// 特性的类型由gid决定;矿和科技中心总有特性对象(DBUtl直接强转使用)
		Hashtable fm = MapEx.getMap(map, "buildingFeatures");
		// Resource and tech cells get a fresh default feature when the map has none. The arsenal
		// case hands fm, possibly null, straight to its parse. Any other gid leaves
		// buildingFeatures null even if a feature map is present.
		switch (c.gid) {
		case DBConstDefine.GID_BUILDING_RES_GOLD:
		case DBConstDefine.GID_BUILDING_RES_OIL:
			c.buildingFeatures = fm == null ? new DBBuildingFeatureRes() : DBBuildingFeatureRes.parse(fm);
			break;
		case DBConstDefine.GID_BUILDING_TECHNOLOGICAL_CENTRE:
			c.buildingFeatures = fm == null ? new DBBuildingFeatureTech() : DBBuildingFeatureTech.parse(fm);
			break;
		case DBConstDefine.GID_BUILDING_ARSENAL:
			c.buildingFeatures = DBBuildingFeatureArsenal.parse(fm);
			break;
		}
		return c;
	}
}
