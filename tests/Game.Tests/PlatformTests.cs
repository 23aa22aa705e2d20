/*
 * Runs the Android path with ChlUC, PlfUCAnd, PushHelper and CBPushServer recording their calls
 * and messages in static lists, and routes the sign-in HTTP request through http_proxy to the gate
 * in the test process. The tests check the SDK calls and the queued push message after a login, a
 * failed sign-in, a payment that is not completed, exit by the back key, local upgrade
 * notifications and when the push service starts and stops. Tests that set http_proxy clear it in
 * finally so that it does not reach the next test.
 */
using System;
using System.Collections;
using System.IO;
using com.norbeto.baidupush;
using com.norbeto.chl;
using com.norbeto.islandwar.pushmsg;
using UnityEngine;
using Xunit;

/// <summary>The UC SDK and the push services on Android, through their Java stand-ins; the UC sign-in through http_proxy at the in-process gate.</summary>
public class PlatformTests {
	static void serveWithProxy() {
		Scene.serve();
		// The proxy is localhost at gatePort, so the sign-in request reaches the gate running
		// inside the test.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Cfg.self.gatePort);
		// An empty platformUid makes login go through the SDK sign-in rather than a known uid.
		GlVar.platformUid = string.Empty;
		ChlUC.calls.Clear();
	}

	[Fact]
	public void UCLoginGivesTheUcidTheGameLogsInAsAndReportsTheRole() {
		try {
			serveWithProxy();
			// An old message is queued first to show that after login the queue holds only the
			// come-back message, delayed 86400 s (one day).
			CBPushServer.msgs.Add(new DictionaryEntry("old", 5L));
			Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
			Assert.Equal(SystemInfo.deviceUniqueIdentifier, GlVar.platformUid);
			Assert.NotNull(Scene.game.find("uc_" + SystemInfo.deviceUniqueIdentifier));
			Assert.Equal(new ArrayList { "createFloatButton(100, 0)", "submitExtendData(" + GlVar.userInfor.uid + ", " + GlVar.islandInfor.name + ", 1, 0, )" }, ChlUC.calls);
			Assert.Equal(new ArrayList { new DictionaryEntry("Your island misses you!", 86400L) }, CBPushServer.msgs);
		} finally {
			Environment.SetEnvironmentVariable("http_proxy", null);
		}
	}

	[Fact]
	public void UnknownSidFailsTheSignInBackToLoading() {
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		try {
			serveWithProxy();
			// A sid that the gate does not know makes the sign-in fail.
			ChlUC.sid = "nobody";
			Console.SetOut(log);
			Assert.True(Scene.runUntil(() => log.ToString().Contains("OnLoginFail")));
			Assert.Same(NPanelLoading.self(), NPanelManager.topPanel);
			Assert.Equal(string.Empty, GlVar.platformUid);
			// A failed sign-in creates no account on the server.
			Assert.Empty(Scene.game.accounts);
		} finally {
			Console.SetOut(stdout);
			ChlUC.sid = null;
			Environment.SetEnvironmentVariable("http_proxy", null);
		}
	}

	[Fact]
	public void PayAnswersUnpaidWithAToast() {
		Scene.start();
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		try {
			EngineLoop.step(0.1f);
			PlfUCAnd.self.pay("order1", 6);
			// Two more steps let the payment answer come back and its toast print.
			EngineLoop.step(0.1f);
			EngineLoop.step(0.1f);
		} finally {
			Console.SetOut(stdout);
		}
		Assert.Contains("[toast] Payment not completed", log.ToString());
		Assert.DoesNotContain("OnPaySuccess", log.ToString());
	}

	[Fact]
	public void BackKeyOnTheMainHudExitsThroughTheSdk() {
		try {
			serveWithProxy();
			Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
			Input.pressKey(KeyCode.Escape);
			// Escape on the main HUD ends with the engine quitting.
			Assert.True(Scene.runUntil(() => EngineLoop.quitting));
			Assert.False(File.Exists(Utl.dataPath("user.b")));	// 只有体验模式才存档
		} finally {
			Environment.SetEnvironmentVariable("http_proxy", null);
		}
	}

	/// <summary>
	/// Adds a building whose build or upgrade ends msLeft ms from now; msLeft 0 gives a building
	/// that is not upgrading.
	/// </summary>
	static SBuilding building(ArrayList list, int gid, int type, string name, long msLeft) {
		SBuilding b = new GameObject(name).AddComponent<SBuilding>();
		b.data.gid = gid;
		b.attr = new DBBuilding() { GID = gid, Type = type, NameKey = name };
		b.finishBuildTime = Utl.nowMS() + msLeft;
		b.isUpgrade = msLeft > 0;
		list.Add(b);
		return b;
	}

	[Fact]
	public void UpgradingBuildingsGetOneNotificationEachOnlyOnTheHomeIsland() {
		Scene.start();
		EngineLoop.step(0.1f);
		SIsland island = SIsland.self;
		SBuilding hq = building(island.buildings, DBConstDefine.GID_BUILDING_HEADQUARTES, DBConstDefine.TYPE_BUILDING_HEADQUARTERS, "Headquarters", 100500);
		building(island.buildings, DBConstDefine.GID_BUILDING_RES_GOLD, 2, "GoldMine", 0);
		building(island.defenses, DBConstDefine.GID_BUILDING_DEFENSE_CANNON, DBConstDefine.TYPE_BUILDING_DEFENSES, "Cannon", 60500);
		building(island.traps, DBConstDefine.GID_BUILDING_TRAP_MINE, DBConstDefine.TYPE_BUILDING_TRAP, "Mine", 5500);
		CBPushServer.msgs.Clear();

		// No notification is scheduled in fight mode, nor once scheduledLocalNotifi is set.
		GlVar.gameMode = GameMode.fight;
		PushMsgLocal.scheduleBuildingsUpgrade();
		Assert.Empty(CBPushServer.msgs);
		GlVar.gameMode = GameMode.main;
		GlVar.scheduledLocalNotifi = true;
		PushMsgLocal.scheduleBuildingsUpgrade();
		Assert.Empty(CBPushServer.msgs);
		GlVar.scheduledLocalNotifi = false;
		PushMsgLocal.scheduleBuildingsUpgrade();
		// Delays are in seconds, a little under the time left: 98 for 100500 ms and 58 for 60500
		// ms; the gold mine and the trap with 5500 ms left get none.
		Assert.Equal(new ArrayList { new DictionaryEntry("Headquarters has finished upgrading", 98L), new DictionaryEntry("Cannon has finished upgrading", 58L) }, CBPushServer.msgs);

		// Cancelling removes only hq's message.
		PushMsgLocal.cancelPushBuildingUp(hq);
		Assert.Equal(new ArrayList { new DictionaryEntry("Cannon has finished upgrading", 58L) }, CBPushServer.msgs);
	}

	[Fact]
	public void BaiduPushStartsTwentySecondsInOnAndroidOnlyAndStopsWhenDestroyed() {
		Scene.start();
		Application.platform = RuntimePlatform.WindowsEditor;
		PushHelper.calls.Clear();
		while (Time.time < 21) EngineLoop.step(0.5f);
		// On the editor platform no push call is made, even after 21 seconds.
		Assert.Empty(PushHelper.calls);

		Scene.start();
		while (Time.time < 19.5f) EngineLoop.step(0.5f);
		// On the default platform nothing has happened at 19.5 s, and one more 1 s step brings the
		// three start calls.
		Assert.Empty(PushHelper.calls);
		EngineLoop.step(1f);
		Assert.Equal(new ArrayList { "init", "starWork", "activityStarted" }, PushHelper.calls);
		// Destroying the PushBaidu object records activityStoped right away.
		UnityEngine.Object.Destroy(GameObject.Find("PushBaidu"));
		Assert.Equal("activityStoped", PushHelper.calls[3]);
	}
}
