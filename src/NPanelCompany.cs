using UnityEngine;

/// <summary> 公司闪屏: shows the loading screen after 2 s
/// </summary>
public class NPanelCompany : NAbsPanel {
	public const string pName = "PanelCompany";
	public static NPanelCompany self;

	public NPanelCompany() {
		self = this;
	}

	public override void refreshPanel() {
		Invoke("showLoading", 2f);
	}

	void showLoading() {
		NPanelManager.showTopPanel(NPanelLoading.self());
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}
}
