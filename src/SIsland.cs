/*
 * Builds the scene for one island. init clears the old units, copies the island data, and creates
 * one building object per layout cell. Each building is sorted into a list by kind and registered
 * in the SGrid4Terrain units table. clean undoes all of this, and getBuildingMaxLevByGid scans the
 * same four lists. The static self is set on construction and read by other scene code.
 */
using System.Collections;
using UnityEngine;

/// <summary> 场景里的岛屿：每个格子上一个建筑单位
/// </summary>
public class SIsland : MonoBehaviour {
	public static SIsland self;

	public DBIsland data;	// 岛屿数据(自己的一份拷贝)
	public ArrayList buildings = new ArrayList();	// 其他建筑(主城、金库、矿、兵工厂...)
	public ArrayList defenses = new ArrayList();	// 防御
	public ArrayList traps = new ArrayList();	// 陷阱
	public ArrayList obstructs = new ArrayList();	// 障碍物和墙
	public SBuildingHeadquarters headquarters;
	public SBuildingTech techCenter;
	public Hashtable buildingsCount = new Hashtable();	// gid -> 数量
	public SGridRoot gridRoot;

	public SIsland() {
		self = this;
	}

	void Awake() {
		// GridRoot is created once per island object and survives init and clean, because clean
		// destroys only buildings.
		gridRoot = new GameObject("GridRoot").AddComponent<SGridRoot>();
		gridRoot.transform.parent = transform;
	}

	/// <summary> 加载岛屿：清掉旧的，每个格子建一个单位，自己的岛上分配资源，然后回调
	/// </summary>
	public void init(DBIsland island, Callback onFinish, FBattle.Type type) {
		clean();
		FBattle.self.type = type;
		// The round trip through ToMap and parse builds data as a separate DBIsland instead of
		// keeping the caller's object.
		data = DBIsland.parse(island.ToMap());
		foreach (DBIslandGridCell cell in data.layoutOfDock.Values) {
			addBuilding(cell);
		}
		// Resources are distributed only for FBattle.Type.none, which NPanelPrologue passes when
		// it loads the player's own island.
		if (type == FBattle.Type.none) {
			DBUtl.DistributRes();
		}
		// onFinish runs synchronously before init returns, after every building has been
		// registered.
		onFinish();
	}

	void addBuilding(DBIslandGridCell cell) {
		GameObject go = new GameObject("building" + cell.gIndex);
		go.transform.parent = transform;
		go.transform.position = SGrid4Terrain.self.grid.grid.GetCellCenter(cell.gIndex);
		SBuilding b = null;
		switch (cell.gid) {
		case DBConstDefine.GID_BUILDING_HEADQUARTES:
			headquarters = go.AddComponent<SBuildingHeadquarters>();
			b = headquarters;
			break;
		case DBConstDefine.GID_BUILDING_TECHNOLOGICAL_CENTRE:
			techCenter = go.AddComponent<SBuildingTech>();
			techCenter.featureData = (DBBuildingFeatureTech)cell.buildingFeatures;
			b = techCenter;
			break;
		case DBConstDefine.GID_BUILDING_ARSENAL:
			b = go.AddComponent<SBuildingArsenal>();
			break;
		case DBConstDefine.GID_BUILDING_RES_GOLD:
		case DBConstDefine.GID_BUILDING_RES_OIL:
			SBuildingRes res = go.AddComponent<SBuildingRes>();
			res.featureData = (DBBuildingFeatureRes)cell.buildingFeatures;
			b = res;
			break;
		case DBConstDefine.GID_BUILDING_GOLD_STORE:
		case DBConstDefine.GID_BUILDING_OIL_STORE:
			b = go.AddComponent<SBuildingResStore>();
			break;
		default:
			b = go.AddComponent<SBuilding>();
			break;
		}
		b.data.gid = cell.gid;
		b.data.bid = cell.bid;
		b.data.lev = cell.lev;
		b.finishBuildTime = cell.finishBuildTime;
		// A cell whose finishBuildTime is still in the future loads as under construction. For
		// example, a time 1,000 ms ahead gives isUpgrade true and State.building.
		b.isUpgrade = cell.finishBuildTime > Utl.nowMS();
		b.data.state = b.isUpgrade ? SUnitData.State.building : SUnitData.State.normal;
		b.attr = DBCFBuilding.getbyGIDAndLev(cell.gid, cell.lev);
		b.isObstruct = isObstructGid(cell.gid);
		// The checks run in this order, so the config Type outranks the gid. Only gids that are
		// neither defense nor trap reach the obstruct test, and anything left goes to buildings.
		if (b.attr.Type == DBConstDefine.TYPE_BUILDING_DEFENSES) {
			defenses.Add(b);
		} else if (b.attr.Type == DBConstDefine.TYPE_BUILDING_TRAP) {
			traps.Add(b);
		} else if (b.isObstruct) {
			obstructs.Add(b);
		} else {
			buildings.Add(b);
		}
		// Counts are kept per gid; two gold mines make the entry for the gold-mine gid 2.
		buildingsCount[cell.gid] = MapEx.getInt(buildingsCount, cell.gid) + 1;
		Debug.Log("building " + b.attr.NameKey + " lev " + cell.lev + " at " + cell.gIndex);
		// If a cell index is already in units, the newer building overwrites it.
		SGrid4Terrain.self.units[cell.gIndex] = b;
	}

	// 障碍物和墙
	static bool isObstructGid(int gid) {
		switch (gid) {
		case DBConstDefine.GID_BUILDING_WALL:
		case DBConstDefine.GID_BUILDING_OBSTRUCT_1:
		case DBConstDefine.GID_BUILDING_OBSTRUCT_2:
		case DBConstDefine.GID_BUILDING_OBSTRUCT_3:
		case DBConstDefine.GID_BUILDING_OBSTRUCT_4:
		case DBConstDefine.GID_BUILDING_OBSTRUCT_5:
		case DBConstDefine.GID_BUILDING_OBSTRUCT_6:
			return true;
		}
		return false;
	}

	/// <summary> 清掉所有单位(挂在岛下的子弹、特效等池里的对象不动)
	/// </summary>
	public void clean() {
		// Destroy only schedules removal for the end of the frame, but the lists and the units
		// table are emptied at once.
		foreach (ArrayList list in new ArrayList[] { buildings, defenses, traps, obstructs }) {
			foreach (SBuilding b in list) {
				Destroy(b.gameObject);
			}
			list.Clear();
		}
		buildingsCount.Clear();
		headquarters = null;
		techCenter = null;
		SGrid4Terrain.self.units.Clear();
	}

	/// <summary> 某种建筑的最高等级，没有则 0
	/// </summary>
	public int getBuildingMaxLevByGid(int gid) {
		int max = 0;
		foreach (ArrayList list in new ArrayList[] { buildings, defenses, traps, obstructs }) {
			foreach (SBuilding b in list) {
				// For example, gold mines at levels 3 and 5 give 5, and a gid with no building
				// keeps the starting 0.
				if (b.gid == gid && b.lev > max) {
					max = b.lev;
				}
			}
		}
		return max;
	}

	/// <summary> 恢复所有单位的碰撞体(单位没有碰撞体，无事可做)
	/// </summary>
	public void setColliderValid() {
	}

	/// <summary> 进入探索模式时的岛屿设置(雾和地形由 Utl.chgGameMode 处理，这里无事可做)
	/// </summary>
	public void initOutside() {
	}
}
