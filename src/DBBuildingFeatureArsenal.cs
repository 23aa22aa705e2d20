/*
 * Holds an arsenal building's cooldown times and the units under construction, with the three
 * times kept through NumEx's long conversion. ToMap converts the data to a Hashtable and parse
 * converts it back.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// description:建筑物的兵工厂特性数据
/// </summary>
public class DBBuildingFeatureArsenal{ // 兵工厂特性

    long _startCooldownTime;
    long _finishCooldownTime;
    long _totalCooldownSec;
	public long startCooldownTime{ // 开始冷却时间
		get{
			return NumEx.bio2Long(_startCooldownTime);
		}
		set{
			_startCooldownTime = NumEx.Long2Bio(value);
		}
	}
	public long finishCooldownTime{ // 结束冷却时间
		get{
			return NumEx.bio2Long(_finishCooldownTime);
		}
		set{
			_finishCooldownTime = NumEx.Long2Bio(value);
		}
	}
	public long totalCooldownSec{ // 总耗时(秒)
		get{
			return NumEx.bio2Long(_totalCooldownSec);
		}
		set{
			_totalCooldownSec = NumEx.Long2Bio(value);
		}
	}
	/// 当前建造中的兵
	public ArrayList creatingShips;// List<DbIslandUnit>: 
	
	/// <summary>
	/// creatingShips is left null here; parse always assigns a list, and ToMap handles null by
	/// writing an empty one.
	/// </summary>
	public DBBuildingFeatureArsenal(){
		startCooldownTime = 0;
		finishCooldownTime = 0;
		totalCooldownSec = 0;
	}
	
	public Hashtable ToMap()
	{
		Hashtable map = new Hashtable();
		map["startCooldownTime"] = startCooldownTime;
		map["finishCooldownTime"] = finishCooldownTime;
		map["totalCooldownSec"] = totalCooldownSec;

		ArrayList creatingArr = new ArrayList ();
		if (creatingShips != null) {
			// Locks the list while copying, so other code locking the same list cannot change it
			// mid-loop. Every element must be a DBIslandUnit, because as yields null for anything
			// else and calling ToMap on that null throws.
			lock(creatingShips){
				for (int i = 0; i < creatingShips.Count; i++) {
					DBIslandUnit unit = creatingShips[i] as DBIslandUnit;
					creatingArr.Add (unit.ToMap ());
				}
			}
		}
		map ["creatingShips"] = creatingArr;
		return map;
	}
	
	public static DBBuildingFeatureArsenal parse(Hashtable map){
		DBBuildingFeatureArsenal fa = new DBBuildingFeatureArsenal ();
		fa.startCooldownTime = MapEx.getLong (map, "startCooldownTime");
		fa.finishCooldownTime = MapEx.getLong (map, "finishCooldownTime");
		fa.totalCooldownSec = MapEx.getLong (map, "totalCooldownSec");
		
		fa.creatingShips = new ArrayList ();
        // A null or missing list gives an empty creatingShips, never null.
        ArrayList arr = MapEx.getList(map, "creatingShips");
		if (arr != null) {
			for(int i = 0; i < arr.Count; i++){
				fa.creatingShips.Add(DBIslandUnit.parse((Hashtable)arr[i]));
			}
		}
		return fa;
	}
}
