/*
 * Holds a research building's current upgrade and finish time, plus a table mapping tech GIDs to
 * levels, converted to and from a Hashtable.
 */
using System.Collections;

/// <summary>
/// description:建筑物的科技特性数据
/// </summary>
public class DBBuildingFeatureTech{ // 科技特性
	/// <summary>
	/// 当前的升级科技的gid
	/// </summary>
	int _currUpTechGid;
	public int currUpTechGid{
		get{
			return NumEx.bio2Int(_currUpTechGid);
		}
		set{
			_currUpTechGid = NumEx.int2Bio(value);
		}
	}
	/// <summary>
	/// 完成升级科技时间
	/// </summary>
	long _finishUpgradeTime;
	public long finishUpgradeTime{
		get{
			return NumEx.bio2Long(_finishUpgradeTime);
		}
		set{
			_finishUpgradeTime = NumEx.Long2Bio(value);
		}
	}
	/// <summary>
	/// 以科技Gid为key,level为值
	/// </summary>
	public Hashtable techMapShip = new Hashtable();
	
	public DBBuildingFeatureTech(){
		currUpTechGid = 0;
		finishUpgradeTime = 0;
	}
	
	public Hashtable ToMap()
	{
		Hashtable map = new Hashtable();
		// An empty table is filled with level 0 for every war unit of types 1001 and 1000. This
		// changes the object itself, and the returned map holds that same Hashtable rather than a
		// copy.
		if (techMapShip.Count == 0) {
			foreach (DBWarUnit wu in DBCFWarUnit.getlistByType(1001)){
				techMapShip [wu.GID] = 0;
			}
			foreach (DBWarUnit wu in DBCFWarUnit.getlistByType(1000)){
				techMapShip [wu.GID] = 0;
			}
		}
		map ["techMapShip"] = techMapShip;
		map ["currUpTechGid"] = currUpTechGid;
		map ["finishUpgradeTime"] = finishUpgradeTime;
		return map;
	}
	
	public static DBBuildingFeatureTech parse(Hashtable map){
		if (map == null)
			return null;
		DBBuildingFeatureTech fa = new DBBuildingFeatureTech ();
		fa.techMapShip = (Hashtable)map ["techMapShip"];
		if (fa.techMapShip == null || fa.techMapShip.Count == 0) {
			fa.techMapShip = new Hashtable();
			foreach (DBWarUnit wu in DBCFWarUnit.getlistByType(1001)){
				fa.techMapShip [wu.GID] = 0;
			}
			foreach (DBWarUnit wu in DBCFWarUnit.getlistByType(1000)){
				fa.techMapShip [wu.GID] = 0;
			}
		}
		// The casts unbox directly, so a stored currUpTechGid must be a boxed int and
		// finishUpgradeTime a boxed long. A missing key gives 0.
		fa.currUpTechGid = (map ["currUpTechGid"] == null) ? 0 : (int)map ["currUpTechGid"];
		fa.finishUpgradeTime = (map ["finishUpgradeTime"] == null) ? 0 : (long)map ["finishUpgradeTime"];
		return fa;
	}
}
