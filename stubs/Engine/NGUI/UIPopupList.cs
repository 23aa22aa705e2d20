// Stand-in for NGUI 2.x UIPopupList: setting `selection` sends OnSelectionChange(string) to eventReceiver, as NGUI does.
using UnityEngine;

public class UIPopupList : MonoBehaviour {
	public GameObject eventReceiver;	// 场景里连到处理 OnSelectionChange 的对象（邮件界面）
	string mSelectedItem = "";

	public string selection {
		get { return mSelectedItem; }
		set {
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (eventReceiver != null) eventReceiver.SendMessage("OnSelectionChange", value);
		}
	}
}
