using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// int 列表 (如墙的 ocid)
	/// </summary>
	public class NInts {
		public ArrayList lists = new ArrayList ();

		public NInts () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["lists"] = lists;
			return map;
		}
	}
}
