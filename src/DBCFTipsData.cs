using System.Collections;
using UnityEngine;

/// <summary>
/// 加载提示配置表的数据
/// </summary>
public static class DBCFTipsData {
	public static ArrayList datas; // List<DBTips>

	/// <summary>
	/// 读取包内的配置表(只读一次)
	/// </summary>
	public static void init(){
		if (datas != null)
			return;
		datas = DBUtl.readCfg(Application.streamingAssetsPath + "/cfgTips", map => DBTips.parse(map));
	}
}
