/*
 * Reads the unit table once, preferring the downloaded cfgWarUnit in persistentDataPath over the
 * packaged copy. A non-null datas, including one set by DBCFWarUnit.init, skips the read.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 兵种配置表的数据
/// </summary>
public static class DBCFWarUnitData {
	public static ArrayList datas; // List<DBWarUnit>

	/// <summary>
	/// 只读一次:先读下载缓存的cfgWarUnit,没有时读包内的(体验模式不走下载)
	/// </summary>
	public static void init(){
		if (datas != null)
			return;
		string file = Application.persistentDataPath + "/cfgWarUnit";
		if (!File.Exists(file)) {
			file = Application.streamingAssetsPath + "/cfgWarUnit";
		}
		datas = DBUtl.readCfg(file, map => DBWarUnit.parse(map));
	}
}
