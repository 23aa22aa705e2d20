/*
 * Lookups over DBCFWarUnitData.datas. Each one calls its init, so the table loads on first use
 * unless init here has already supplied rows.
 */
using System.Collections;

/// <summary>
/// 兵种配置表的查询(数据在DBCFWarUnitData)
/// </summary>
public static class DBCFWarUnit {

	/// <summary>
	/// 下载后替换整张表
	/// </summary>
	public static void init(ArrayList rows){
		// Once datas is non-null, DBCFWarUnitData.init skips its file read; passing null lets the
		// next lookup load from file.
		DBCFWarUnitData.datas = rows;
	}

	/// <summary>
	/// 某兵种所有等级的数据
	/// </summary>
	public static ArrayList getbyGID(int gid){
		DBCFWarUnitData.init();
		ArrayList ret = new ArrayList();
		foreach (DBWarUnit d in DBCFWarUnitData.datas) {
			if (d.GID == gid) {
				ret.Add(d);
			}
		}
		return ret;
	}

	public static DBWarUnit getbyGIDAndLev(int gid, int lev){
		DBCFWarUnitData.init();
		foreach (DBWarUnit d in DBCFWarUnitData.datas) {
			if (d.GID == gid && d.Lev == lev) {
				return d;
			}
		}
		return null;
	}

	/// <summary>
	/// 某兵种的最高等级,没有时为0
	/// </summary>
	public static int getMaxLev(int gid){
		DBCFWarUnitData.init();
		int ret = 0;
		foreach (DBWarUnit d in DBCFWarUnitData.datas) {
			if (d.GID == gid && d.Lev > ret) {
				ret = d.Lev;
			}
		}
		return ret;
	}

	public static ArrayList getlistByType(int type){
		DBCFWarUnitData.init();
		ArrayList ret = new ArrayList();
		foreach (DBWarUnit d in DBCFWarUnitData.datas) {
			if (d.Type == type) {
				ret.Add(d);
			}
		}
		return ret;
	}
}
