/*
 * Login panel that gives a uid to the callback set through init and sets isFinishLogin, which
 * NPanelLoading.refreshPanel checks.
 */
using UnityEngine;

public class NPanelLogin4FA : NAbsPanel {
	public static NPanelLogin4FA self;

	public bool isFinishLogin = false;
	private DelegateWithParam onFinishLogin;

	public NPanelLogin4FA()
	{
		self = this;
	}
	
	public static string pName = "PanelLogin4FA";
	public override void refreshPanel () {
		isFinishLogin = false;
	}
	
	public override void procNetwork (NAbsPanel.OnNetWorkData data) {
	}
	
	public void init(DelegateWithParam onFinishLogin) {
		this.onFinishLogin = onFinishLogin;
	}
	
	/// <summary>
	/// Uses the device uuid as the login id, and only after init has supplied a callback.
	/// </summary>
	private void onClickButtonLogin() {
		if(onFinishLogin != null) {
			isFinishLogin = true;
			NPanelManager.hideTopPanelImmed();
			onFinishLogin(Utl.uuid());
		}
	}
	
	private void onClickButtonLoginFacebook() {
	}
	
	private void onLogined(object obj) {
		// Ignores results that arrive while another panel is on top, as well as empty uids.
		if(NPanelManager.topPanel != this) {
			return ;
		}
		
		string uuid = obj.ToString();
		if(!string.IsNullOrEmpty(uuid) && onFinishLogin != null) {
			isFinishLogin = true;
			NPanelManager.hideTopPanelImmed();
			onFinishLogin(uuid);
		}
	}
	
	public override bool hideSelfOnKeyBack () {
		return false;
	}
}
