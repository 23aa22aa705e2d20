// Stand-in for the Java class com.norbeto.islandwar.pushmsg.CBPushServer (local notifications): keeps the scheduled messages with their fire times (msgs) instead of posting them.
using System.Collections;

namespace com.norbeto.islandwar.pushmsg {
	public static class CBPushServer {
		public static ArrayList msgs = new ArrayList();	// DictionaryEntry(消息, 几秒后通知)

		static void init(string key, int type, string uid, string packageName, object activity) {
		}

		static void setMsg(string msg, long fireSeconds) {
			msgs.Add(new DictionaryEntry(msg, fireSeconds));
		}

		// 取消文字相同的通知
		static void cancelNotification(string msg) {
			for (int i = msgs.Count - 1; i >= 0; i--) {
				if ((string)((DictionaryEntry)msgs[i]).Key == msg) msgs.RemoveAt(i);
			}
		}

		static void cleanAllMsg() {
			msgs.Clear();
		}
	}
}
