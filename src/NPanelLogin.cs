/*
 * Handles account login and registration in one panel, switched by isRegistMode. Button 1 checks
 * the inputs, then logs in or registers. Button 2 enters register mode, or runs a fast
 * registration once in it. A registration reply leads to doLogin, and a fast registration first
 * shows the generated name and password. A login reply sets isFinishLogin, closes the panel,
 * passes the reply on to NPanelLoading.procNetwork and saves the credentials, so the loading
 * screen continues while its refreshPanel returns early.
 */
using UnityEngine;
using System.Collections;
using System;

public class NPanelLogin : NAbsPanel {
	/// <summary>
	/// Compared with Utl.getStringLen, not with string.Length.
	/// </summary>
	public const int maxUserName = 10;
	public static NPanelLogin self;
	
	public UILocalize 	lbTitle;
	public UIInput 		InputName;
	public UIInput 		InputPasswd;
	public UILocalize 	lbButton1;
	public UILocalize 	lbButton2;
	
	public GameObject ButtonClose;
	
	private bool isRegistMode = false;
	public bool isFinishLogin = false;
	
	private DelegateWithParam onFinishLogin;
	
	public NPanelLogin()
	{
		// The static self points to the most recently constructed panel.
		self = this;
	}
	
	public static string pName = "PanelLogin";
	
	public override void showPanel () {
		isFinishLogin = false;
		isRegistMode = false;
		base.showPanel();
	}
	
	public override void refreshPanel () {
		if(isRegistMode) {
			lbTitle.key = "Regist";
			lbTitle.Localize();
			lbButton1.key = "Regist";
			lbButton1.Localize();
			lbButton2.key = "FastRegist";
			lbButton2.Localize();
			NGUITools.SetActive(ButtonClose, true);
		} else {
			lbTitle.key = "Login";
			lbTitle.Localize();
			// Login mode fills in the saved account and password.
			InputName.text = DBPrefs.getAccount();
			InputPasswd.text = DBPrefs.getPassword();
			lbButton1.key = "Login";
			lbButton1.Localize();
			lbButton2.key = "Regist";
			lbButton2.Localize();
			NGUITools.SetActive(ButtonClose, false);
		}
	}
	
	public override void procNetwork (NAbsPanel.OnNetWorkData data) {
		if (data.succ == 0) {
			if(data.interfaceName == "onLoginUserByUid") {
				isFinishLogin = true;
				// Stores the typed name without the "uc_" prefix that doLogin adds.
				GlVar.platformUid = InputName.text;
				NPanelManager.hideTopPanelImmed();
				// Passes the reply on so the loading panel goes on with the player login.
				NPanelLoading.self().procNetwork(data);
				DBPrefs.setAccount(InputName.text);
				DBPrefs.setPassword(InputPasswd.text);
				NHotWheel.hide();
			} else if(data.interfaceName == "onCmRegist") {
				NHotWheel.hideImm();
				GlVar.platformUid = InputName.text;
				doLogin();
			} else if(data.interfaceName == "onCmRegistFast") {
				// The reply list holds the generated name first and the password second.
				ArrayList list = (ArrayList)data.obj;
				string name = list[0].ToString();
				string passwd = list[1].ToString();
				InputName.text = name;
				InputPasswd.text = passwd;
				GlVar.platformUid = name;
				string msg = Utl.getLocString("LoginName") + ":" + name + "\n" + Utl.getLocString("LoginPasswd") + ":" + passwd;
				NPanelAlert.show(AlertSize.SmallAlert, msg, doLogin, false);
				NHotWheel.hide();
			} 
		} else {
			NHotWheel.hide();
		}
	}
	
	public void doLogin() {
		// The prefixed name is sent as both the account and the uid: "bob" becomes "uc_bob".
		string name = "uc_" + InputName.text;
		Net.loginUser(name, InputPasswd.text, name, Utl.uuid(), "uc", SystemInfo.deviceModel, Cfg.self.serverID);
	}
	
	public void init(DelegateWithParam onFinishLogin) {
		this.onFinishLogin = onFinishLogin;
	}

    private void onClickButton1() {
		// Trimmed values are written back to the inputs, so registration and login use the trimmed
		// text.
		InputName.text = InputName.text.Trim();
		if(string.IsNullOrEmpty(InputName.text)) {
			NAlertTxt.add(Utl.getLocString("PleaseInput"),Color.red, 1f);
			return;
		}
		
		int nameLen = Utl.getStringLen(InputName.text);
		if(nameLen > maxUserName) {
			NAlertTxt.add(Utl.getLocString("UNameLenTooLong"),Color.red, 1f);
			return;
		}
		
		InputPasswd.text = InputPasswd.text.Trim();
		if(string.IsNullOrEmpty(InputPasswd.text)) {
			NAlertTxt.add(Utl.getLocString("PleaseInput"),Color.red, 1f);
			return;
		}

		NHotWheel.showImm();
		if(isRegistMode) {
			Net.regist(InputName.text,InputPasswd.text);
		} else {

			doLogin();
		}
	}
	
	private void onClickButton2() {

		
		// The first press only switches to register mode; a press while in it sends a fast
		// registration.
		if(!isRegistMode) {
			isRegistMode = true;
			refreshPanel();
		} else {
			NHotWheel.showImm();
			Net.fastRegist();
		}
	}
	
	private void OnClickClose() {
		isRegistMode = false;
		refreshPanel();
	}
	
	public override bool hideSelfOnKeyBack () {
		return false;
	}
}
