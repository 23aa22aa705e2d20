using UnityEngine;

/// <summary> 摆放建筑时显示的网格(Cfg.s_GridRoot，Utl.drawGrid 的线画在它下面)
/// </summary>
public class SGridRoot : MonoBehaviour {
	public void hide() {
		NGUITools.SetActive(gameObject, false);
	}
}
