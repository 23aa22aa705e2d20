using UnityEngine;

/// <summary> 提示框: an overlay (never changes NPanelManager.topPanel); a button closes it, then runs its callback
/// </summary>
public class NPanelAlert : NAbsPanel {
	public const string pName = "PanelAlert";
	public static NPanelAlert self;

	public UILabel Label_Msg;
	public UILabel Label_Btn1;
	public UILabel Label_Btn2;
	public GameObject Button1;
	public GameObject Button2;

	private string msg;
	private string btn1;
	private string btn2;
	private Callback cb1;
	private Callback cb2;

	public NPanelAlert() {
		self = this;
	}

	/// <summary> 单按钮 ("OK")
	/// </summary>
	public static void show(AlertSize size, string msg, Callback onOk, bool isLocKey) {
		show(size, msg, "OK", onOk, null, null, isLocKey);
	}

	/// <summary> isLocKey: the button texts are localization keys; btn2Key null = one button
	/// </summary>
	public static void show(AlertSize size, string msg, string btn1Key, Callback cb1, string btn2Key, Callback cb2, bool isLocKey) {
		self.msg = msg;
		self.btn1 = isLocKey ? Localization.instance.Get(btn1Key) : btn1Key;
		self.btn2 = isLocKey && btn2Key != null ? Localization.instance.Get(btn2Key) : btn2Key;
		self.cb1 = cb1;
		self.cb2 = cb2;
		NPanelManager.showPanel(self);
	}

	public override void refreshPanel() {
		Label_Msg.text = msg;
		Label_Btn1.text = btn1;
		NGUITools.SetActive(Button1, true);
		NGUITools.SetActive(Button2, btn2 != null);
		if(btn2 != null) {
			Label_Btn2.text = btn2;
		}
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}

	void onClickButton1() {
		hidePanel();
		if(cb1 != null) {
			cb1();
		}
	}

	void onClickButton2() {
		hidePanel();
		if(cb2 != null) {
			cb2();
		}
	}
}
