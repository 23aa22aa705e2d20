/*
 * Holds one island's state: name, gold, oil and alliance-leave time, plus the dock layout, ship
 * units, heroes and bought skills as collections. ToMap builds a nested Hashtable by calling ToMap
 * on every cell, unit and hero, and parse rebuilds the island by calling each class's parse on the
 * matching sub-maps. Both directions re-key layoutOfDock by each cell's gIndex and heros by each
 * hero's gid, so incoming keys are ignored. The Headquarters and TechCenter lookups scan the
 * layout again on every call.
 */
using System;
using System.Collections;

/// <summary>
/// description:岛屿数据
/// </summary>
public class DBIsland {
	long _gold;
	long _oil;
	long _leaveAllianceTime;

	public string name;
	public long gold{
		get{
			return NumEx.bio2Long(_gold);
		}
		set{
			_gold = NumEx.Long2Bio(value);
		}
	}
	public long oil{
		get{
			return NumEx.bio2Long(_oil);
		}
		set{
			_oil = NumEx.Long2Bio(value);
		}
	}
	public long leaveAllianceTime{ // 离开联盟的时间(ms)
		get{
			return NumEx.bio2Long(_leaveAllianceTime);
		}
		set{
			_leaveAllianceTime = NumEx.Long2Bio(value);
		}
	}
	public Hashtable layoutOfDock = new Hashtable(); // gIndex(int) -> DBIslandGridCell
	public ArrayList ships = new ArrayList(); // List<DBIslandUnit>
	public Hashtable heros = new Hashtable(); // gid(int) -> DBHero
	public Hashtable skills = new Hashtable(); // 技能gid(int) -> 已购买数量(Utl.int2Bio)

	public DBIsland(){
		gold = 0;
		oil = 0;
		leaveAllianceTime = 0;
	}

	/// <summary>
	/// 主城格子
	/// </summary>
	public DBIslandGridCell Headquarters{
		get{
			return getCellByGid(DBConstDefine.GID_BUILDING_HEADQUARTES);
		}
	}

	/// <summary>
	/// 科技中心格子,没有时为null
	/// </summary>
	public DBIslandGridCell TechCenter{
		get{
			return getCellByGid(DBConstDefine.GID_BUILDING_TECHNOLOGICAL_CENTRE);
		}
	}

	public DBBuildingFeatureTech TechCenterFeature{
		get{
			DBIslandGridCell c = TechCenter;
			return c == null ? null : c.buildingFeatures as DBBuildingFeatureTech;
		}
	}

	/// <summary>
	/// Linear scan that returns the first cell with a matching gid, or null. If two cells share a
	/// gid, which one is returned follows Hashtable enumeration order.
	/// </summary>
	DBIslandGridCell getCellByGid(int gid){
		foreach (DBIslandGridCell c in layoutOfDock.Values) {
			if (c.gid == gid) {
				return c;
			}
		}
		return null;
	}

	/// <summary>
	/// 某兵工厂(bid)中某兵种(gid)的数量
	/// </summary>
	public int getShipNumbyBID(int gid, int bid){
		// Sums num over every unit that matches both gid and bid, so split stacks add up; returns
		// 0 when none match.
		int ret = 0;
		foreach (DBIslandUnit u in ships) {
			if (u.gid == gid && u.bid == bid) {
				ret += u.num;
			}
		}
		return ret;
	}

	public Hashtable ToMap(){
		Hashtable map = new Hashtable();
		map["name"] = name;
		map["gold"] = gold;
		map["oil"] = oil;
		map["leaveAllianceTime"] = leaveAllianceTime;
		Hashtable cells = new Hashtable();
		foreach (DBIslandGridCell c in layoutOfDock.Values) {
			cells[c.gIndex] = c.ToMap();
		}
		map["layoutOfDock"] = cells;
		ArrayList units = new ArrayList();
		foreach (DBIslandUnit u in ships) {
			units.Add(u.ToMap());
		}
		map["ships"] = units;
		Hashtable hs = new Hashtable();
		foreach (DBHero h in heros.Values) {
			hs[h.gid] = h.ToMap();
		}
		map["heros"] = hs;
		// skills goes out as the same Hashtable, not a copy, so edits to the result change the
		// island.
		map["skills"] = skills;
		return map;
	}

	public static DBIsland parse(Hashtable map){
		if (map == null)
			return null;
		DBIsland island = new DBIsland();
		island.name = MapEx.getString(map, "name");
		island.gold = MapEx.getLong(map, "gold");
		island.oil = MapEx.getLong(map, "oil");
		island.leaveAllianceTime = MapEx.getLong(map, "leaveAllianceTime");
		Hashtable cells = MapEx.getMap(map, "layoutOfDock");
		if (cells != null) {
			foreach (Hashtable m in cells.Values) {
				DBIslandGridCell c = DBIslandGridCell.parse(m);
				island.layoutOfDock[c.gIndex] = c;
			}
		}
		ArrayList units = MapEx.getList(map, "ships");
		if (units != null) {
			foreach (Hashtable m in units) {
				island.ships.Add(DBIslandUnit.parse(m));
			}
		}
		Hashtable hs = MapEx.getMap(map, "heros");
		if (hs != null) {
			foreach (Hashtable m in hs.Values) {
				DBHero h = DBHero.parse(m);
				island.heros[h.gid] = h;
			}
		}
		// 技能的key统一成int(3000/3001/3002),值是Utl.int2Bio的字节
		Hashtable sk = MapEx.getMap(map, "skills");
		if (sk != null) {
			foreach (DictionaryEntry de in sk) {
				// Equal keys of different types, such as 3000 and "3000", collapse into one entry
				// and the last enumerated wins. A key Convert.ToInt32 cannot read makes it throw.
				island.skills[Convert.ToInt32(de.Key)] = de.Value;
			}
		}
		return island;
	}
}
