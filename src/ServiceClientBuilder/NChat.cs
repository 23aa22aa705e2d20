/*
 * Carries one chat message between client and server: toMap builds the outgoing map, and parse
 * rebuilds a message from an incoming map, both using the same four keys, so a renamed key must
 * change in both.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 聊天消息 (sendChat 发送, onChat 推送)
	/// </summary>
	public class NChat {
		public string fromPName;
		public string toPName;
		public string content;
		public int type;

		public NChat () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["fromPName"] = fromPName;
			map ["toPName"] = toPName;
			map ["content"] = content;
			map ["type"] = type;
			return map;
		}

		public static NChat parse (Hashtable map) {
			return new NChat () {
				fromPName = MapEx.getString (map, "fromPName"),
				toPName = MapEx.getString (map, "toPName"),
				content = MapEx.getString (map, "content"),
				type = MapEx.getInt (map, "type"),
			};
		}
	}
}
