/*
 * Wraps a hero list; toMap places that same ArrayList, unconverted, under the "lists" key.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 英雄列表
	/// </summary>
	public class NHeros {
		public ArrayList lists = new ArrayList ();

		public NHeros () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["lists"] = lists;
			return map;
		}
	}
}
