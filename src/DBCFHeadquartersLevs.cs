/*
 * Loads the packaged headquarters-level table on the first lookup, then returns the first row that
 * matches gid and level, or null.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 主城等级配置表(包内cfgHeadquartersLevs)
/// </summary>
public static class DBCFHeadquartersLevs {
	static ArrayList datas; // List<DBHeadquartersLevs>

	/// <summary>
	/// Private, so only getbyGIDAndLev triggers loading.
	/// </summary>
	static void init(){
		if (datas != null)
			return;
		datas = DBUtl.readCfg(Application.streamingAssetsPath + "/cfgHeadquartersLevs", map => DBHeadquartersLevs.parse(map));
	}

	public static DBHeadquartersLevs getbyGIDAndLev(int gid, int lev){
		init();
		foreach (DBHeadquartersLevs d in datas) {
			if (d.GID == gid && d.Lev == lev) {
				return d;
			}
		}
		return null;
	}
}
