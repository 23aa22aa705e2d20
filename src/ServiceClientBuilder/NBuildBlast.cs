/*
 * Keeps two parallel lists, bcids and bgids, and toMap puts the lists themselves, not copies,
 * under keys of the same names.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 战斗中被炸毁的建筑 (bid 与 gid 一一对应)
	/// </summary>
	public class NBuildBlast {
		public ArrayList bcids = new ArrayList ();
		public ArrayList bgids = new ArrayList ();

		public NBuildBlast () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["bcids"] = bcids;
			map ["bgids"] = bgids;
			return map;
		}
	}
}
