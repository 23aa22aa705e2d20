/*
 * Holds NReward items; toMap builds a new ArrayList of each reward's map, so every element must be
 * an NReward or the foreach cast throws.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 奖励列表 (NReward)
	/// </summary>
	public class NRewards {
		public ArrayList lists = new ArrayList ();

		public NRewards () {
		}

		public Hashtable toMap () {
			ArrayList l = new ArrayList ();
			foreach (NReward r in lists) {
				l.Add (r.toMap ());
			}
			Hashtable map = new Hashtable ();
			map ["lists"] = l;
			return map;
		}
	}
}
