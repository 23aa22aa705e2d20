/*
 * A mail record exchanged with the server: toMap writes the seven fields under keys matching their
 * names, and parse reads the same keys back through MapEx, so the two must stay in step when a
 * field is added.
 */
using System.Collections;

namespace ServiceClientBuilder {
	/// <summary>
	/// 邮件. type: 1 系统(全服), 2 普通, 3 客服, 4 系统(指定玩家)
	/// </summary>
	public class NMail {
		public int mid;
		public string fromPName;
		public string toPName;
		public string title;
		public string content;
		public int type;
		public bool isRead;

		public NMail () {
		}

		public Hashtable toMap () {
			Hashtable map = new Hashtable ();
			map ["mid"] = mid;
			map ["fromPName"] = fromPName;
			map ["toPName"] = toPName;
			map ["title"] = title;
			map ["content"] = content;
			map ["type"] = type;
			map ["isRead"] = isRead;
			return map;
		}

		/// <summary>
		/// Tcp.poll uses this to rebuild GlVar.mails from the mail maps sent with a successful
		/// login.
		/// </summary>
		public static NMail parse (Hashtable map) {
			return new NMail () {
				mid = MapEx.getInt (map, "mid"),
				fromPName = MapEx.getString (map, "fromPName"),
				toPName = MapEx.getString (map, "toPName"),
				title = MapEx.getString (map, "title"),
				content = MapEx.getString (map, "content"),
				type = MapEx.getInt (map, "type"),
				isRead = MapEx.getBool (map, "isRead"),
			};
		}
	}
}
