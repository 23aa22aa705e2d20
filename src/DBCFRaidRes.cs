using System.Collections;
using System.IO;
using BIO2;
using UnityEngine;

/// <summary>
/// NPC岛屿可抢资源配置表(包内cfgRaidRes)
/// </summary>
public static class DBCFRaidRes {
	static ArrayList datas; // List<DBRaidRes>

	static void init(){
		if (datas != null)
			return;
		byte[] bs = File.ReadAllBytes(Application.streamingAssetsPath + "/cfgRaidRes");
		ArrayList list = (ArrayList)B2InputStream.readObject(new MemoryStream(bs));
		datas = new ArrayList();
		foreach (Hashtable map in list) {
			datas.Add(DBRaidRes.parse(map));
		}
	}

	public static DBRaidRes getbyID(int npcId){
		init();
		foreach (DBRaidRes d in datas) {
			if (d.ID == npcId) {
				return d;
			}
		}
		return null;
	}
}
