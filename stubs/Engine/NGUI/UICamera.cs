// Stand-in for NGUI 2.x UICamera (with the game's lastTouchTime): the last touch time and hit, the event mask; Notify delivers a touch event.
using System;
using UnityEngine;

public class UICamera : MonoBehaviour {
	// 最后一次点触的时间（毫秒，DateTime.Now.ToFileTime()/10000），挂机检测用
	public static long lastTouchTime = DateTime.Now.ToFileTime() / 10000;
	public static RaycastHit lastHit;
	public LayerMask eventReceiverMask = -1;

	// 把点触事件（OnPress、OnDrag、OnClick…）发给 go，并记下点触时间
	public static void Notify(GameObject go, string funcName, object obj) {
		lastTouchTime = DateTime.Now.ToFileTime() / 10000;
		go.SendMessage(funcName, obj);
	}
}
