/*
 * Wraps a list of NAttackInfo items, and toMap turns each item into its own map under "lists", so
 * every element must be an NAttackInfo or the foreach cast throws.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 出兵/阵亡记录列表 (NAttackInfo)
	/// </summary>
	public class NAttackInfos {
		public ArrayList lists = new ArrayList ();

		public NAttackInfos () {
		}

		public Hashtable toMap () {
			ArrayList l = new ArrayList ();
			foreach (NAttackInfo a in lists) {
				l.Add (a.toMap ());
			}
			Hashtable map = new Hashtable ();
			map ["lists"] = l;
			return map;
		}
	}
}
