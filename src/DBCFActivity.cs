/*
 * Holds the activity rows passed to init and answers linear lookups by GID or LoginDay.
 */
using System.Collections;

/// <summary>
/// 活动奖励配置表(NPanelLoading下载后init)
/// </summary>
public static class DBCFActivity {
	/// <summary>
	/// Starts empty, so before init is called getListByGid returns an empty list and getByLoginDay
	/// returns null.
	/// </summary>
	static ArrayList datas = new ArrayList(); // List<DBActivity>

	public static void init(ArrayList list){
		datas = list;
	}

	/// <summary>
	/// 某活动的所有奖励,返回新的列表(调用者会Clear)
	/// </summary>
	public static ArrayList getListByGid(int gid){
		ArrayList ret = new ArrayList();
		foreach (DBActivity d in datas) {
			if (d.GID == gid) {
				ret.Add(d);
			}
		}
		return ret;
	}

	/// <summary>
	/// 登录第day天(1..7)的奖励,没有时为null
	/// </summary>
	public static DBActivity getByLoginDay(int day){
		foreach (DBActivity d in datas) {
			if (d.LoginDay == day) {
				return d;
			}
		}
		return null;
	}
}
