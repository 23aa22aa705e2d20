/*
 * Linear scans over DBCFAchevementData.datas; each method calls init first, so the table loads on
 * first use.
 */
using System.Collections;

/// <summary>
/// 成就与每日任务配置表的查询。同一GID的行按表中顺序组成一条成就链
/// </summary>
public static class DBCFAchevement {

	/// <summary>
	/// 所有每日任务(Type 2),按表中顺序
	/// </summary>
	public static ArrayList getAllTasks(){
		DBCFAchevementData.init();
		ArrayList ret = new ArrayList();
		foreach (DBAchevement d in DBCFAchevementData.datas) {
			if (d.Type == 2) {
				ret.Add(d);
			}
		}
		return ret;
	}

	public static DBAchevement getbyID(int id){
		DBCFAchevementData.init();
		foreach (DBAchevement d in DBCFAchevementData.datas) {
			if (d.id == id) {
				return d;
			}
		}
		return null;
	}

	/// <summary>
	/// 成就链(gid)中id之后的下一步,已是最后一步时为null
	/// </summary>
	public static DBAchevement getNext(int gid, int id){
		DBCFAchevementData.init();
		bool found = false;
		foreach (DBAchevement d in DBCFAchevementData.datas) {
			if (d.GID != gid) {
				continue;
			}
			if (found) {
				return d;
			}
			// Example: GID 1 has rows with ids 10, 11 and 12, and we call getNext(1, 11). Row 10
			// leaves found false, row 11 sets it, and row 12 is returned. getNext(1, 12), or an id
			// that is not in the chain, gives null.
			found = d.id == id;
		}
		return null;
	}
}
