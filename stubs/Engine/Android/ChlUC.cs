// Stand-in for the Java class com.norbeto.chl.ChlUC (the UC SDK bridge): answers on the next frame through SendMessage to the GameObject named at init; a sign-in stand-in (no real account check), billing always unpaid.
using System.Collections;
using UnityEngine;

namespace com.norbeto.chl {
	internal static class ChlUC {
		static string receiver;	// init 传来的 GameObject 名

		static void init(int cpId, int gameId, int serverId, int debugMode, string gameObjectName) {
			receiver = gameObjectName;
			answer("OnInitSuccess", "");
		}

		// sid 由设备号得出：同一台设备总是同一个 UC 账号
		static void Login() {
			answer("OnLoginSuccess", "sid" + SystemInfo.deviceUniqueIdentifier);
		}

		static void exit() {
			answer("OnExit", "true");
		}

		static void ucPay(string orderSerial, int money) {
			answer("OnPayFail", "Payment not completed");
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
