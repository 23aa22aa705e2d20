// Stand-in for the Java class com.norbeto.baidupush.PushHelper (Baidu push): records the calls (calls); starWork binds at once and answers onFinishBind(user id) through SendMessage to the GameObject named at init.
using System.Collections;
using UnityEngine;

namespace com.norbeto.baidupush {
	public static class PushHelper {
		static string receiver;	// init 传来的 GameObject 名
		public static ArrayList calls = new ArrayList();	// 调用过的方法名

		static void init(string gameObjectName, string apiKey) {
			receiver = gameObjectName;
			calls.Add("init");
		}

		static void starWork() {
			calls.Add("starWork");
			GameObject go = GameObject.Find(receiver);
			if (go != null) go.SendMessage("onFinishBind", "bd" + SystemInfo.deviceUniqueIdentifier);
		}

		static void activityStarted() {
			calls.Add("activityStarted");
		}

		static void activityStoped() {
			calls.Add("activityStoped");
		}
	}
}
