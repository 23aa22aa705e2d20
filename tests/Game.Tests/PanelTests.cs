/*
 * Drives the panels by sending their button messages through SendMessage and logs in by setting
 * GlVar.platformUid. Each test checks both what the panel shows and what Scene.game keeps for the
 * account. Scene.again starts the client again against the same server, so the login award, mails
 * and passwords carry over between logins while client state does not. toasts captures Console
 * output around an action so that the [toast] lines it prints can be matched to localized keys.
 */
using System;
using System.IO;
using System.Threading;
using ServiceClientBuilder;
using UnityEngine;
using Xunit;

public class PanelTests {
	// 玩家uid登录到主界面 (uid已知时跳过 UC SDK)
	static void login(string uid) {
		GlVar.platformUid = uid;
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
	}

	// 做a时弹出的飘字 (日志行)
	static string toasts(Action a) {
		// Console.Out is restored in finally, so an action that throws does not leave output
		// redirected.
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try {
			a();
		} finally {
			Console.SetOut(old);
		}
		return w.ToString();
	}

	static string toast(string key) {
		return "[toast] " + Localization.instance.Get(key);
	}

	static string theDay(int day) {
		// The TheDay text has an @Num@ slot that is filled with the day number.
		return Localization.instance.Get("TheDay").Replace("@Num@", day.ToString());
	}

	[Fact]
	public void FirstLoginOfADayShowsItsAwardWhoseClaimTheServerKeeps() {
		Scene.serve();
		login("b");
		NPanelLoginAward award = NPanelLoginAward.self();
		Assert.True(award.isActive);
		Assert.Equal(theDay(1), award.lbTheDay.text);
		Assert.Equal("1500", NPanelMain.self().Label_Gold.text);
		// Claiming shows the 500 gold on screen at once (1500 to 2000), while the server's copy is
		// checked by waiting because it is updated later.
		award.gameObject.SendMessage("OnClickButtonProc");
		Assert.False(award.isActive);
		Assert.Equal("2000", NPanelMain.self().Label_Gold.text);
		GameServer.Account acc = Scene.game.find("uc_b");
		Assert.True(Scene.runUntil(() => acc.island.gold == 2000 && !acc.user.needLoginReward));

		Scene.again();
		login("b");
		Assert.False(NPanelLoginAward.self().isActive);
		Assert.Equal("2000", NPanelMain.self().Label_Gold.text);

		// lastDay is moved back one so the server counts the next login as a new day.
		acc.lastDay--;	// 第二天
		Scene.again();
		login("b");
		Assert.Equal(theDay(2), NPanelLoginAward.self().lbTheDay.text);
	}

	[Fact]
	public void MailGoesMaskedToAPlayerWhoReadsAndRepliesAndToCustomerService() {
		Scene.serve();
		login("b");
		Scene.again();
		login("a");
		NPanelMain.self().gameObject.SendMessage("OnClickMail");
		NPanelMail mail = NPanelMail.self();
		Assert.Same(mail, NPanelManager.topPanel);
		// Tabs are picked by child name under tabRoot: this test sends to a player from tab 2 and
		// to customer service from tab 3.
		mail.gameObject.SendMessage("OnClickTab", mail.tabRoot.Find("2").gameObject);
		mail.InputReciver.text = Scene.game.find("uc_b").island.name;
		mail.InputContent01.text = "hello you idiot";
		// With the title still empty, sending gives the PleaseInput toast and sends nothing.
		Assert.Contains(toast("PleaseInput"), toasts(() => mail.gameObject.SendMessage("OnClickSendMail")));
		mail.InputTitle.text = "badword news";
		mail.gameObject.SendMessage("OnClickSendMail");
		Assert.True(Scene.runUntil(() => mail.InputContent01.text == ""));
		NMail sent = (NMail)Assert.Single(Scene.game.find("uc_b").mails);
		// Each matched word is masked with one star per character: badword becomes 7 stars and
		// idiot becomes 5.
		Assert.Equal("******* news", sent.title);
		Assert.Equal("hello you *****", sent.content);

		mail.gameObject.SendMessage("OnClickTab", mail.tabRoot.Find("3").gameObject);
		Assert.Contains(toast("PleaseInput"), toasts(() => mail.gameObject.SendMessage("OnClickSendCustServer")));
		mail.InputContent02.text = "help me";
		mail.gameObject.SendMessage("OnClickSendCustServer");
		Assert.True(Scene.runUntil(() => mail.InputContent02.text == ""));
		// The customer service mail is stored with type 3.
		Assert.Equal(3, ((NMail)Assert.Single(Scene.game.serviceMails)).type);

		Scene.again();
		login("b");
		NPanelMain.self().gameObject.SendMessage("OnClickMail");
		NCellMail cell = NPanelMail.self().mailGrid.transform.GetChild(0).GetComponent<NCellMail>();
		// The sprite of the unread cell, before the mail is opened.
		Assert.Equal("main_mail_c", cell.Sprite_MailFlag.spriteName);
		cell.gameObject.SendMessage("OnClick");
		Assert.True(Scene.runUntil(() => sent.isRead));
		cell.gameObject.SendMessage("OnClickAnswer");
		NPanelMail.self().InputContent01.text = "thanks";
		NPanelMail.self().gameObject.SendMessage("OnClickSendMail");
		GameServer.Account a = Scene.game.find("uc_a");
		Assert.True(Scene.runUntil(() => a.mails.Count == 1));
		// The reply keeps the masked title with Re. in front, and its sender is the name the first
		// mail went to.
		Assert.Equal("Re.******* news", ((NMail)a.mails[0]).title);
		Assert.Equal(sent.toPName, ((NMail)a.mails[0]).fromPName);
	}

	// 自有账号渠道的载入界面: 连上后盖上登录界面
	static NPanelLogin showLogin() {
		// After the connection is up, the test itself takes connectCallback off the net queue,
		// spinning for up to 5 s, before it shows the login panel.
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.True(Scene.runUntil(() => Net.net.connected));
		NAbsPanel.OnNetWorkData d = null;
		Assert.True(SpinWait.SpinUntil(() => (d = Net.net.poll()) != null, 5000));
		Assert.Equal("connectCallback", d.interfaceName);
		NPanelManager.showTopPanel(NPanelLogin.self, false, true);
		return NPanelLogin.self;
	}

	[Fact]
	public void AccountPanelRegistersOrFastRegistersThenLogsInToTheIsland() {
		Scene.serve();
		NPanelLogin login = showLogin();
		// Clicking with both fields empty gives PleaseInput.
		Assert.Contains(toast("PleaseInput"), toasts(() => login.gameObject.SendMessage("onClickButton1")));
		login.InputName.text = "长名字的玩家";
		login.InputPasswd.text = "pw1";
		// This six-character name is refused as too long.
		Assert.Contains(toast("UNameLenTooLong"), toasts(() => login.gameObject.SendMessage("onClickButton1")));
		login.gameObject.SendMessage("onClickButton2");	// 注册页
		login.InputName.text = "alice";
		login.gameObject.SendMessage("onClickButton1");
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
		Assert.Equal("alice", GlVar.islandInfor.name);
		Assert.Equal("pw1", Scene.game.find("uc_alice").pwd);
		// Two more seconds pass to show that the loading panel does not also log in by device id,
		// so only alice's account exists.
		float t = Time.time + 2;
		Scene.runUntil(() => Time.time > t);
		Assert.Single(Scene.game.accounts);	// 载入界面没再用设备号登录

		Scene.again();
		login = showLogin();
		login.gameObject.SendMessage("onClickButton2");
		// A second onClickButton2 on the register page is fast registration, which fills InputName
		// with the generated name used below.
		login.gameObject.SendMessage("onClickButton2");	// 快速注册
		Assert.True(Scene.runUntil(() => NPanelAlert.self.isActive));
		GameServer.Account acc = Scene.game.find("uc_" + login.InputName.text);
		// The alert shows the generated island name and password.
		Assert.Contains(acc.island.name, NPanelAlert.self.Label_Msg.text);
		Assert.Contains(acc.pwd, NPanelAlert.self.Label_Msg.text);
		NPanelAlert.self.gameObject.SendMessage("onClickButton1");
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
		Assert.Equal(acc.island.name, GlVar.islandInfor.name);
	}

	[Fact]
	public void FALoginButtonHandsTheDeviceIdOnAndHidesThePanel() {
		Scene.start();
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelLoading.self()));
		NPanelLogin4FA fa = NPanelLogin4FA.self;
		NPanelManager.showTopPanel(fa, false, true);
		object got = null;
		fa.init(o => got = o);
		fa.gameObject.SendMessage("onClickButtonLogin");
		// The callback gets Utl.uuid(), and the panel then hides, leaving the loading panel on
		// top.
		Assert.Equal(Utl.uuid(), got);
		Assert.False(fa.isActive);
		Assert.Same(NPanelLoading.self(), NPanelManager.topPanel);
	}
}
