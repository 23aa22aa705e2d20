using System.Collections;
using UnityEngine;

/// <summary>
/// 商店配置表的数据
/// </summary>
public static class DBCFShopData {
	public static ArrayList datas; // List<DBShop>

	/// <summary>
	/// 读取包内的配置表(只读一次)
	/// </summary>
	public static void init(){
		if (datas != null)
			return;
		datas = DBUtl.readCfg(Application.streamingAssetsPath + "/cfgShop", map => DBShop.parse(map));
	}
}
