/*
 * Finds the building row for a gid and level by scanning DBCFBuildingData.datas after init;
 * returns null when no row matches.
 */
using System.Collections;

/// <summary>
/// 建筑配置表的查询。每次都扫DBCFBuildingData.datas,下载后替换的表立即生效
/// </summary>
public static class DBCFBuilding {

	public static DBBuilding getbyGIDAndLev(int gid, int lev){
		DBCFBuildingData.init();
		foreach (DBBuilding d in DBCFBuildingData.datas) {
			if (d.GID == gid && d.Lev == lev) {
				return d;
			}
		}
		return null;
	}
}
