using UnityEngine;

/// <summary> 主界面 (home HUD) on the player's island
/// </summary>
public class NPanelMain : NAbsPanel {
	public const string pName = "PanelMain";
	public static NPanelMain _self;
	public static bool isFinisGetfanConten = false;	// 粉丝页内容是否已取 (reset on every loading)

	public UILabel Label_Name;
	public UILabel Label_Gold;
	public UILabel Label_Oil;
	public GameObject MenuBuilding;	// 建筑菜单

	public NPanelMain() {
		_self = this;
	}

	public static NPanelMain self() {
		return _self;
	}

	public override void refreshPanel() {
		GlVar.gameMode = GameMode.main;
		Label_Name.text = GlVar.islandInfor.name;
		Label_Gold.text = GlVar.islandInfor.gold.ToString();
		Label_Oil.text = GlVar.islandInfor.oil.ToString();
		if(GlVar.userInfor.needLoginReward) {
			NPanelLoginAward.self().init(GlVar.userInfor.loginDay);
			NPanelManager.showPanel(NPanelLoginAward.self());
		}
	}

	/// <summary> 选中建筑的操作/进度: no building progress widgets in this build
	/// </summary>
	public void refreshBuildingPoc() {
	}

	/// <summary> 邮件按钮: 打开邮箱页
	/// </summary>
	void OnClickMail() {
		NPanelMail.self().init("1");
		NPanelManager.showTopPanel(NPanelMail.self());
	}

	public void hideMenu() {
		NGUITools.SetActive(MenuBuilding, false);
	}

	public override void procNetwork(NAbsPanel.OnNetWorkData data) {
	}

	/// <summary> 主界面按返回键 = 退出游戏
	/// </summary>
	public override bool hideSelfOnKeyBack() {
		return false;
	}
}
