/*
 * Logs in on the editor path until NPanelMain is on top against Scene.game. It checks the starting
 * island on the HUD, that Net requests reach the server with their arguments in call order, and
 * that the answers reach the top panel. It also covers chat from a second Tcp client, logging in
 * again after the server stops, the idle kick and the login queue. RecordingPanel is shown on top
 * so each procNetwork call is recorded by interfaceName; onHeart entries are filtered out because
 * heartbeats can arrive between any two answers.
 */
using System;
using System.Collections;
using System.Linq;
using ServiceClientBuilder;
using UnityEngine;
using Xunit;

/// <summary>Online play against the game server stand-in, in the editor (no SDK login).</summary>
public class OnlineTests {
	/// <summary>A panel that keeps what reaches procNetwork while it is the top panel.</summary>
	class RecordingPanel : NAbsPanel {
		/// <summary>
		/// Interface names in the order the answers arrived.
		/// </summary>
		public ArrayList names = new ArrayList();
		public override void refreshPanel() { }
		public override void procNetwork(OnNetWorkData data) { names.Add(data.interfaceName); }
	}

	static void login() {
		Scene.serve();
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
	}

	[Fact]
	public void LoginShowsTheStartingIslandOnTheMainHud() {
		login();
		Assert.Equal("Player1", NPanelMain.self().Label_Name.text);
		Assert.Equal("1500", NPanelMain.self().Label_Gold.text);
		Assert.Equal("1200", NPanelMain.self().Label_Oil.text);
		Assert.Equal(GameMode.main, GlVar.gameMode);
		SIsland island = SIsland.self;
		// Counts of buildings, defenses, traps and obstructs on the starting island.
		Assert.Equal(new[] { 7, 2, 1, 3 }, new[] { island.buildings.Count, island.defenses.Count, island.traps.Count, island.obstructs.Count });
		Assert.Equal(3, island.buildingsCount[DBConstDefine.GID_BUILDING_WALL]);
		Assert.NotNull(island.headquarters);
		Assert.Equal(1, island.techCenter.featureData.techMapShip[1001]);
	}

	[Fact]
	public void RequestsCarryTheirArgumentsInOrderAndTheAnswersReachTheTopPanel() {
		login();
		RecordingPanel rec = new GameObject("PanelRec").AddComponent<RecordingPanel>();
		NPanelManager.showTopPanel(rec);
		GlVar.chatPublic.Clear();
		// sendChat is answered through chatPublic, not through procNetwork, so it is missing from
		// the list below and is waited for on its own.
		Net.createBuilding(7, 14, 820, "gold", 250, 0, 60000L);
		Net.produceArmy(3, 1001, 5, "gold", 100, 0);
		Net.findBeAttactPlayer("gold", 50, 0);
		Net.sendMail(new NMail() { toPName = "Player1", title = "t", content = "c", type = 2 });
		Net.sendChat(new DBChatMsg() { uname1 = "Player1", msg = "hi", type = 0 });
		Net.searchClan("pirates");
		Net.buyRes("oil", 500, 3);
		Net.buyHero(1, 100);
		Assert.True(Scene.runUntil(() => rec.names.Contains("onBuyHero") && GlVar.chatPublic.Count > 0));
		Assert.Equal(new[] { "onCreateBuilding", "onProduceArmy", "onFindBeAttactPlayer", "onSendMail", "onSearchClan", "onBuyRes", "onBuyHero" },
			rec.names.Cast<string>().Where(n => n != "onHeart"));
		ArrayList args = (ArrayList)Scene.game.requests["createBuilding"];
		// Take(7) compares only the first seven arguments, so any extra values the request carries
		// after them are not checked.
		Assert.Equal(new object[] { 7, 14, 820, "gold", 250, 0, 60000L }, args.Cast<object>().Take(7));
		Assert.Equal(new object[] { "oil", 500, 3 }, ((ArrayList)Scene.game.requests["buyRes"]).Cast<object>().Take(3));

		Scene.game.requests.Clear();
		// createBuilding is called while isNetwork is false and goHome after it is true again;
		// once goHome has arrived, the missing createBuilding shows that the first call was never
		// sent.
		Cfg.self.isNetwork = false;
		Net.createBuilding(8, 14, 821, "gold", 250, 0, 60000L);
		Cfg.self.isNetwork = true;
		Net.goHome();
		Assert.True(Scene.runUntil(() => Scene.game.requests.ContainsKey("goHome")));
		Assert.False(Scene.game.requests.ContainsKey("createBuilding"));

		// Each sign encodes a millisecond time: t1 at or after t0 and t2 strictly after t1 show
		// that two signs made in a row use increasing times, even within the same millisecond.
		long t0 = Utl.nowMS();
		string s1 = Net.sign("onTestSign"), s2 = Net.sign("onTestSign");
		long t1 = signedTime(s1, t0), t2 = signedTime(s2, t0);
		Assert.True(t1 >= t0 && t2 > t1);
	}

	/// <summary>
	/// Tries each millisecond from from up to from + 4999 and returns the one whose encoding equals
	/// sign, or -1, which fails the t1 &gt;= t0 check.
	/// </summary>
	static long signedTime(string sign, long from) {
		for (long t = from; t < from + 5000; t++) {
			if (EnAndDecryption.encoder(t.ToString(), "SIGN_KEY_PLACEHOLDER") == sign) return t;
		}
		return -1;
	}

	[Fact]
	public void ChatFromAnotherPlayerReachesThisOneThroughAddChat() {
		login();
		// A second client connects straight to the game server port, waits for connectCallback,
		// logs in by a device uid, then picks its first player.
		Tcp other = new Tcp();
		other.init("127.0.0.1", Cfg.self.port);
		other.connect(null);
		Assert.True(Scene.runUntil(() => other.poll() is NAbsPanel.OnNetWorkData d && d.interfaceName == "connectCallback"));
		other.dispacher.loginUserByUid("other-device", "", "", "", "uc", "test", CVersion.version, 1);
		NAbsPanel.OnNetWorkData players = null;
		Assert.True(Scene.runUntil(() => (players = other.poll()) != null));
		// The first poll after that login holds the player list, and its first NPlayer's pid is
		// used.
		other.dispacher.loginUPlayer(((NPlayer)((ArrayList)players.obj)[0]).pid);
		GlVar.chatPublic.Clear();
		other.dispacher.sendChat(new NChat() { fromPName = "Player2", content = "ahoy", type = 0 });
		Assert.True(Scene.runUntil(() => GlVar.chatPublic.Count > 0));
		DBChatMsg got = (DBChatMsg)GlVar.chatPublic[GlVar.chatPublic.Count - 1];
		Assert.Equal("Player2", got.uname1);
		Assert.Equal("ahoy", got.msg);
		// The message also goes onto the billboard, whose last line ends with the text.
		Assert.EndsWith("ahoy", GlVar.billboards.Last());
		other.stop();
	}

	[Fact]
	public void ALostConnectionAlertsAndGoesBackToLoadingWhichLogsInAgain() {
		login();
		// The server is started again before the alert button is clicked, so the loading panel
		// that follows can log in; a single account shows the new login reused the same account.
		Scene.game.stop();
		Assert.True(Scene.runUntil(() => NPanelAlert.self.isActive));
		Assert.Equal(Localization.instance.Get("OutOfServerConfirm"), NPanelAlert.self.Label_Msg.text);
		Scene.game.start();
		NPanelAlert.self.gameObject.SendMessage("onClickButton1");
		Assert.Same(NPanelLoading.self(), NPanelManager.topPanel);
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
		Assert.Single(Scene.game.accounts);
	}

	[Fact]
	public void AnIdlePlayerIsSentOffLine() {
		login();
		// Sets the last touch 21 minutes back, in milliseconds: ToFileTime counts 100-ns ticks,
		// and dividing by 10000 turns them into ms.
		UICamera.lastTouchTime = DateTime.Now.ToFileTime() / 10000 - 21 * 60 * 1000;
		Assert.True(Scene.runUntil(() => NPanelAlert.self.isActive));
		Assert.Equal(Localization.instance.Get("OutOfTimeTip"), NPanelAlert.self.Label_Msg.text);
		// downLine reaches the server while the alert is still open.
		Assert.True(Scene.runUntil(() => Scene.game.requests.ContainsKey("downLine")));
		NPanelAlert.self.gameObject.SendMessage("onClickButton1");
		Assert.Same(NPanelLoading.self(), NPanelManager.topPanel);
	}

	[Fact]
	public void TheLoginQueueWaitsThenLogsInAgain() {
		Scene.serve();
		Application.platform = RuntimePlatform.WindowsEditor;
		// The queue time of 3 is the 3 s that the waiting panel shows below.
		Scene.game.queueS = 3;
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel is NPanelWaiting4Login));
		Assert.Equal("Many players are logging in. Please wait 3 s.", NPanelWaiting4Login.self().Label_Msg.text);
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
	}
}
