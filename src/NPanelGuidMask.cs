using UnityEngine;

/// <summary> 新手引导遮罩, outside the panel stack; a background tap hides it (SBackGround)
/// </summary>
public class NPanelGuidMask : NAbsPanel {
	public const string pName = "PanelGuidMask";
	public static NPanelGuidMask self;

	public NPanelGuidMask() {
		self = this;
	}

	public override void refreshPanel() {
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}
}
