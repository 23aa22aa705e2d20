/*
 * Loads the packaged cfgAchevement file once through DBUtl.readCfg with DBAchevement.parse; later
 * calls return as soon as datas is non-null.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 成就与每日任务配置表的数据
/// </summary>
public static class DBCFAchevementData {
	public static ArrayList datas; // List<DBAchevement>

	/// <summary>
	/// 读取包内的配置表(只读一次)
	/// </summary>
	public static void init(){
		if (datas != null)
			return;
		datas = DBUtl.readCfg(Application.streamingAssetsPath + "/cfgAchevement", map => DBAchevement.parse(map));
	}
}
