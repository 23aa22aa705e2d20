/*
 * Wraps the finished troops; toMap stores the ArrayList as it is under "lists", unlike NRewards,
 * which converts each element.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 生产完成的兵列表
	/// </summary>
	public class NProductes {
		public ArrayList lists = new ArrayList ();

		public NProductes () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["lists"] = lists;
			return map;
		}
	}
}
