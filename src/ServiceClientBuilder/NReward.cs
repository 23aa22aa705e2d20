using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 一项奖励. type: 2 宝石, 3 金, 4 油, 5 船, 6 工程师, 7 魔法, 9 英雄碎片
	/// </summary>
	public class NReward {
		public int type;
		public int val;
		public int gid;
		public int bcid;

		public NReward () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["type"] = type;
			map ["val"] = val;
			map ["gid"] = gid;
			map ["bcid"] = bcid;
			return map;
		}
	}
}
