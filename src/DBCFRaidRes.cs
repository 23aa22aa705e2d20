/*
 * Loads the packaged raid-resource table on the first lookup, then returns the first row whose ID
 * equals the npc id, or null.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// NPC岛屿可抢资源配置表(包内cfgRaidRes)
/// </summary>
public static class DBCFRaidRes {
	static ArrayList datas; // List<DBRaidRes>

	static void init(){
		if (datas != null)
			return;
		datas = DBUtl.readCfg(Application.streamingAssetsPath + "/cfgRaidRes", map => DBRaidRes.parse(map));
	}

	public static DBRaidRes getbyID(int npcId){
		init();
		foreach (DBRaidRes d in datas) {
			if (d.ID == npcId) {
				return d;
			}
		}
		return null;
	}
}
