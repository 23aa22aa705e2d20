/*
 * Record of one deployment or death during an attack. toMap flattens the fields into a Hashtable
 * for sending, and parse rebuilds an instance from such a table.
 */
using System;
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 一次出兵/阵亡记录. x,y 是落点 (地面 x, z); B2 没有 float, 按 double 传
	/// </summary>
	public class NAttackInfo {
		public long diffTime; // 距战斗开始的毫秒
		public int bcid;
		public int gid;
		public int lvl;
		public int num;
		public int type;
		public float x;
		public float y;

		public NAttackInfo () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["diffTime"] = diffTime;
			map ["bcid"] = bcid;
			map ["gid"] = gid;
			map ["lvl"] = lvl;
			map ["num"] = num;
			map ["type"] = type;
			// Converting float to double is exact, so 1.25f goes out as 1.25 and parse turns it
			// back into 1.25f.
			map ["x"] = (double)x;
			map ["y"] = (double)y;
			return map;
		}

		public static NAttackInfo parse (Hashtable map) {
			// Convert.ToSingle accepts the double or any other boxed numeric type the map holds,
			// and turns a missing key (null) into 0.
			return new NAttackInfo () {
				diffTime = MapEx.getLong (map, "diffTime"),
				bcid = MapEx.getInt (map, "bcid"),
				gid = MapEx.getInt (map, "gid"),
				lvl = MapEx.getInt (map, "lvl"),
				num = MapEx.getInt (map, "num"),
				type = MapEx.getInt (map, "type"),
				x = Convert.ToSingle (map ["x"]),
				y = Convert.ToSingle (map ["y"]),
			};
		}
	}
}
