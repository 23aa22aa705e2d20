using System.Collections;
using System.IO;
using BIO2;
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
		byte[] bs = File.ReadAllBytes(Application.streamingAssetsPath + "/cfgAchevement");
		ArrayList list = (ArrayList)B2InputStream.readObject(new MemoryStream(bs));
		datas = new ArrayList();
		foreach (Hashtable map in list) {
			datas.Add(DBAchevement.parse(map));
		}
	}
}
