using UnityEngine;

/// <summary> 飘字提示 (toast): prints what the player sees
/// </summary>
public class NAlertTxt {
	public static void add(string msg, Color c, float seconds) {
		Debug.Log("[toast] " + msg);
	}
}
