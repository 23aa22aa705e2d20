/*
 * Wraps the list of NPCs already fought; toMap hands that ArrayList itself to "lists" without
 * converting its elements.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 被打过的NPC列表
	/// </summary>
	public class NNPCBeFighteds {
		public ArrayList lists = new ArrayList ();

		public NNPCBeFighteds () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["lists"] = lists;
			return map;
		}
	}
}
