using UnityEngine;

/// <summary> 等待转圈 (busy spinner); no tween here, so the Imm variants act the same
/// </summary>
public class NHotWheel {
	static bool isShow = false;

	public static void show() {
		setShow(true);
	}

	public static void showImm() {
		setShow(true);
	}

	public static void hide() {
		setShow(false);
	}

	public static void hideImm() {
		setShow(false);
	}

	static void setShow(bool v) {
		if(isShow == v) {
			return;
		}
		isShow = v;
		Debug.Log(v ? "[wheel] busy" : "[wheel] done");
	}
}
