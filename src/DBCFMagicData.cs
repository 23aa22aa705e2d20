/*
 * Loads the packaged cfgMagic file once through DBUtl.readCfg and DBMagic.parse; a non-null datas
 * skips the read.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 技能配置表的数据
/// </summary>
public static class DBCFMagicData {
	public static ArrayList datas; // List<DBMagic>

	/// <summary>
	/// 读取包内的配置表(只读一次)
	/// </summary>
	public static void init(){
		if (datas != null)
			return;
		datas = DBUtl.readCfg(Application.streamingAssetsPath + "/cfgMagic", map => DBMagic.parse(map));
	}
}
