using UnityEngine;

/// <summary> 登录排队: shows the wait, then goes back to the loading screen, which logs in again
/// </summary>
public class NPanelWaiting4Login : NAbsPanel {
	public const string pName = "PanelWaiting4Login";
	public UILabel Label_Msg;
	private long waitS;

	public static NPanelWaiting4Login self() {
		return NPanelManager.getPanel(pName) as NPanelWaiting4Login;
	}

	/// <summary> v: 排队等待秒数 (seconds before the next try)
	/// </summary>
	public void init(long v) {
		waitS = v;
	}

	public override void refreshPanel() {
		Label_Msg.text = Utl.getLocString("Waiting4Login").Replace("@Num@", waitS.ToString());
		Invoke("retry", waitS);
	}

	void retry() {
		NPanelManager.hideTopPanelImmed();
	}

	public override void hidePanel() {
		CancelInvoke();
		base.hidePanel();
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}
}
