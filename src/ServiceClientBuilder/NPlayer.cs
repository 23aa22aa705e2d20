/*
 * Reads one role entry of a login-by-uid reply; parse keeps only the "pid" key.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 账号下的角色 (onLoginUserByUid 返回的列表元素)
	/// </summary>
	public class NPlayer {
		public int pid;

		public NPlayer () {
		}

		public static NPlayer parse (Hashtable map) {
			return new NPlayer () { pid = MapEx.getInt (map, "pid") };
		}
	}
}
