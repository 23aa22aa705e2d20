/*
 * Reads the building table once, preferring the downloaded copy in persistentDataPath over the
 * packaged one.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 建筑配置表的数据(NPanelLoading下载后直接替换datas)
/// </summary>
public static class DBCFBuildingData {
	public static bool isInited;
	public static ArrayList datas; // List<DBBuilding>

	/// <summary>
	/// 只读一次:先读下载缓存的cfgBuilding,没有时读包内的
	/// </summary>
	public static void init(){
		if (isInited)
			return;
		string file = Application.persistentDataPath + "/cfgBuilding";
		if (!File.Exists(file)) {
			file = Application.streamingAssetsPath + "/cfgBuilding";
		}
		datas = DBUtl.readCfg(file, map => DBBuilding.parse(map));
		// Set only after readCfg returns, so if reading throws, the next init tries again.
		isInited = true;
	}
}
