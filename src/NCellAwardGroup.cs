using UnityEngine;

/// <summary> 登录奖励: one day's row (prefab/ui/cell/cellAwardGroup)
/// </summary>
public class NCellAwardGroup : MonoBehaviour {
	public UILabel Label_Title;

	public void init(string title, DBActivity data) {
		Label_Title.text = title;
	}
}
