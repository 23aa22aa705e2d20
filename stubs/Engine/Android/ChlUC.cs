// Stand-in for the Java class com.norbeto.chl.ChlUC (the UC SDK bridge): answers on the next frame through SendMessage to the GameObject named at init; a sign-in stand-in (no real account check), billing always unpaid; the float button, user centre and role data are only recorded (calls).
using System.Collections;
using UnityEngine;

namespace com.norbeto.chl {
	public static class ChlUC {
		static string receiver;	// init 传来的 GameObject 名
		public static string sid;	// 测试可设: Login 交出的 sid (null = 由设备号得出)
		public static ArrayList calls = new ArrayList();	// 记下的调用, 如 "submitExtendData(2, Player2, 1, 0, )"

		static void init(int cpId, int gameId, int serverId, int debugMode, string gameObjectName) {
			receiver = gameObjectName;
			answer("OnInitSuccess", "");
		}

		// sid 由设备号得出：同一台设备总是同一个 UC 账号
		static void Login() {
			answer("OnLoginSuccess", sid ?? "sid" + SystemInfo.deviceUniqueIdentifier);
		}

		static void exit() {
			answer("OnExit", "true");
		}

		static void ucPay(string orderSerial, int money) {
			answer("OnPayFail", "Payment not completed");
		}

		static void submitExtendData(string roleId, string roleName, string roleLevel, string zoneId, string zoneName) {
			calls.Add("submitExtendData(" + string.Join(", ", roleId, roleName, roleLevel, zoneId, zoneName) + ")");
		}

		static void createFloatButton(int x, int y) {
			calls.Add("createFloatButton(" + x + ", " + y + ")");
		}

		static void enterCenter() {
			calls.Add("enterCenter()");
		}

		// 下一帧再回调（Java 侧是异步的；立刻回调会重入调用者）
		static void answer(string method, string arg) {
			GameObject go = GameObject.Find(receiver);
			MonoBehaviour mb = go == null ? null : go.GetComponent<MonoBehaviour>();
			if (mb == null) {
				Debug.Log("[ChlUC] no GameObject " + receiver + " for " + method);
				return;
			}
			mb.StartCoroutine(later(go, method, arg));
		}

		static IEnumerator later(GameObject go, string method, string arg) {
			yield return null;
			go.SendMessage(method, arg);
		}
	}
}
