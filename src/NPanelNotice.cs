/*
 * Overlay for a server notice. init writes the message straight into the label, and refreshPanel
 * leaves it unchanged, so the text stays until the next init. The close button hides only this
 * panel.
 */
using UnityEngine;

/// <summary> 服务器公告 (overlay)
/// </summary>
public class NPanelNotice : NAbsPanel {
	public const string pName = "PanelNotice";
	public static NPanelNotice self;

	public UILabel Label_Msg;

	public NPanelNotice() {
		self = this;
	}

	public void init(string msg) {
		Label_Msg.text = msg;
	}

	public override void refreshPanel() {
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}

	void OnClickClose() {
		hidePanel();
	}
}
