/*
 * Linear scan of DBCFMagicData.datas, loaded first, for the row with the given gid and level; null
 * if none matches.
 */
using System.Collections;

/// <summary>
/// 技能配置表的查询
/// </summary>
public static class DBCFMagic {

	public static DBMagic getbyGIDAndLev(int gid, int lev){
		DBCFMagicData.init();
		foreach (DBMagic d in DBCFMagicData.datas) {
			if (d.GID == gid && d.Lev == lev) {
				return d;
			}
		}
		return null;
	}
}
