/*
 * Records one battle: attack and death queues filled during play, and a replay list that toMap and
 * parse convert to and from a Hashtable. saveFightRecord writes the record to a file under
 * streaming assets.
 */
using ServiceClientBuilder;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DBBattle {

	public int fid; // 战报id
	public long beginTime; // 战斗开始时间
	public long longOfBattle; // 战斗时长

	public Queue<NAttackInfo> attackInfors = new Queue<NAttackInfo> ();
	public Queue<NAttackInfo> deadOffenseInfors = new Queue<NAttackInfo> ();
	public Queue<NAttackInfo> deadDefenseInfors = new Queue<NAttackInfo> ();

	public DBBattle() {
	}

	public void clean(){
		attackInfors.Clear ();
		deadOffenseInfors.Clear ();
		deadDefenseInfors.Clear ();
		fightAttackInfors.Clear ();
	}

	/// <summary>
	/// diffTime is milliseconds since beginTime, so beginTime must be set before troops deploy. The
	/// ground position's z goes into y, and each call records a single unit.
	/// </summary>
	public void deployArmy(int gid, int lev, int type, int bid, Vector3 pos){
		NAttackInfo fa = new NAttackInfo ();
		fa.diffTime = Utl.nowMS () - beginTime;
		fa.bcid = bid; // 攻击方使用的兵
		fa.gid = gid;
		fa.lvl = lev;
		fa.num = 1;
		fa.type = type;
		fa.x = pos.x;
		fa.y = pos.z;
		attackInfors.Enqueue (fa);
	}

	public void deadArmy(int gid, int lev, int type, int bcid, bool isOffense){
	}
		
	// 录像相关
	public ArrayList fightAttackInfors = new ArrayList ();

	public void saveFightRecord(){
		longOfBattle = Utl.nowMS () - beginTime;
		string path = Application.streamingAssetsPath + "/npc/guidFightRecord.fr";
		DBUtl.saveFightData(path, this);
	}

	/// <summary>
	/// Only longOfBattle and fightAttackInfors are written. Entries that deployArmy puts in
	/// attackInfors are not in the map, and parse restores just these two values.
	/// </summary>
	public Hashtable toMap(){
		Hashtable map = new Hashtable ();
		map["longOfBattle"] = longOfBattle;
		ArrayList arr = new ArrayList ();
		NAttackInfo aa = null;
		for(int i = 0; i < fightAttackInfors.Count; i++){
			aa = (NAttackInfo)fightAttackInfors[i];
			arr.Add(aa.toMap());
		}
		map ["fightAttackInfors"] = arr;
		return map;
	}

	public static DBBattle parse(Hashtable map){
		DBBattle inst = new DBBattle ();
		inst.longOfBattle = MapEx.getLong (map, "longOfBattle");
		inst.fightAttackInfors = new ArrayList ();
		ArrayList arr = MapEx.getList (map, "fightAttackInfors");
		for(int i = 0; i < arr.Count; i++){
			inst.fightAttackInfors.Add(NAttackInfo.parse((Hashtable)arr[i]));
		}
		return inst;
	}
}
