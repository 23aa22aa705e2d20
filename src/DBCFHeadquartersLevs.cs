using System.Collections;
using System.IO;
using BIO2;
using UnityEngine;

/// <summary>
/// 主城等级配置表(包内cfgHeadquartersLevs)
/// </summary>
public static class DBCFHeadquartersLevs {
	static ArrayList datas; // List<DBHeadquartersLevs>

	static void init(){
		if (datas != null)
			return;
		byte[] bs = File.ReadAllBytes(Application.streamingAssetsPath + "/cfgHeadquartersLevs");
		ArrayList list = (ArrayList)B2InputStream.readObject(new MemoryStream(bs));
		datas = new ArrayList();
		foreach (Hashtable map in list) {
			datas.Add(DBHeadquartersLevs.parse(map));
		}
	}

	public static DBHeadquartersLevs getbyGIDAndLev(int gid, int lev){
		init();
		foreach (DBHeadquartersLevs d in datas) {
			if (d.GID == gid && d.Lev == lev) {
				return d;
			}
		}
		return null;
	}
}
