using UnityEngine;

/// <summary> 新手引导序章 over the guide island; then loads the player's own island and shows the home screen
/// </summary>
public class NPanelPrologue : NAbsPanel {
	public const string pName = "PanelPrologue";
	public UILabel Label_Msg;

	public static NPanelPrologue self() {
		return NPanelManager.getPanel(pName) as NPanelPrologue;
	}

	public override void refreshPanel() {
		Label_Msg.text = Utl.getLocString("Prologue");
		Invoke("gotoHome", 5f);
	}

	void gotoHome() {
		SIsland.self.clean();
		GlVar.gameMode = GameMode.normal;
		SIsland.self.init(GlVar.islandInfor, onFinishLoadingIsland, FBattle.Type.none);
	}

	void onFinishLoadingIsland() {
		NPanelManager.showTopPanel(NPanelMain.self());
	}

	public override void hidePanel() {
		CancelInvoke();
		base.hidePanel();
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}

	public override bool hideSelfOnKeyBack() {
		return false;
	}
}
