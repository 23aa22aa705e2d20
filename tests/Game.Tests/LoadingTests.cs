/*
 * Drives the loading screen on the WindowsEditor platform against Scene.gate and checks what the
 * loader does for each kind of gate reply. On an equal version it shows the notice and the network
 * alert and caches the config files with their version files under persistentDataPath. On a newer
 * client version it asks for the upgrade; on a device it stays quiet when the server list is
 * closed; and a newer dirty-word list replaces the bundled one. Most cases start with editor(),
 * which serves a new scene, stops the game server and sets the platform.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The loading screen against the gate stand-in, in the editor (no SDK login).</summary>
public class LoadingTests {
	static void editor() {
		Scene.serve();
		Scene.game.stop();
		Application.platform = RuntimePlatform.WindowsEditor;
	}

	[Fact]
	public void EqualVersionShowsTheNoticeCachesTheConfigsAndTriesTheServerFromTheList() {
		// With the game server stopped, the server taken from the list cannot be reached, which is
		// why the NetworkFailed alert is expected next to the notice.
		editor();
		Scene.gate.notice = "Hello";
		string data = Application.persistentDataPath;
		Assert.True(Scene.runUntil(() => NPanelAlert.self.isActive && NPanelNotice.self.isActive));
		Assert.Equal(Localization.instance.Get("NetworkFailed"), NPanelAlert.self.Label_Msg.text);
		Assert.Equal("Hello", NPanelNotice.self.Label_Msg.text);
		Assert.Equal("127.0.0.1", Cfg.self.host);
		Assert.Equal(1, Cfg.self.serverID);
		Assert.True(Scene.runUntil(() => File.Exists(data + "/cfgBuilding") && File.Exists(data + "/cfgWarUnit") && File.Exists(data + "/cfgActivity")));
		Assert.Equal("1", File.ReadAllText(data + "/cfgActivityVer.txt"));
		Assert.Equal(7, DBCFActivity.getListByGid(2).Count);
		Assert.Contains("/cfgBuilding", Scene.gate.paths.Cast<string>());

		// 第二次启动: 版本相同, 读缓存, 不再下载
		editor();
		// persistentDataPath is set back to the first run's folder so that the loader finds the
		// files it cached there.
		Application.persistentDataPath = data;
		// Clearing the loaded tables makes the wait below prove that they were filled again, this
		// time without a download.
		DBCFBuildingData.datas = null;
		DBCFWarUnitData.datas = null;
		DBCFActivity.init(new System.Collections.ArrayList());
		Assert.True(Scene.runUntil(() => DBCFBuildingData.datas != null && DBCFWarUnitData.datas != null && DBCFActivity.getListByGid(2).Count == 7));
		// Only the version file is fetched, and none of the three config files is requested again.
		Assert.Contains("/ver_cfgBuilding", Scene.gate.paths.Cast<string>());
		Assert.DoesNotContain("/cfgBuilding", Scene.gate.paths.Cast<string>());
		Assert.DoesNotContain("/cfgWarUnit", Scene.gate.paths.Cast<string>());
		Assert.DoesNotContain("/cfgActivity", Scene.gate.paths.Cast<string>());
		Assert.Equal(1000, DBCFBuilding.getbyGIDAndLev(1, 1).MaxStoredGold);

		// 缓存的版本 9, 网关的 10: 按数字比较, 重新下载
		editor();
		Application.persistentDataPath = data;
		// The versions compare as numbers: as text "9" sorts after "10", so a string comparison
		// would keep the stale cache.
		File.WriteAllText(data + "/cfgBuildingVer.txt", "9");
		File.WriteAllText(data + "/cfgActivityVer.txt", "9");
		Scene.gate.cfgVer = "10";
		Assert.True(Scene.runUntil(() => File.ReadAllText(data + "/cfgBuildingVer.txt") == "10" && File.ReadAllText(data + "/cfgActivityVer.txt") == "10"));
	}

	[Fact]
	public void NewerVersionAsksForTheUpgradeAndOpensTheAddress() {
		editor();
		Scene.gate.version = "1.30";
		Assert.True(Scene.runUntil(() => NPanelAlert.self.isActive));
		Assert.Equal(Localization.instance.Get("NeedUpgradeVersion"), NPanelAlert.self.Label_Msg.text);
		// URL is cleared first, so the wait below sees only the address that the button opens.
		Application.openedURL = null;
		NPanelAlert.self.gameObject.SendMessage("onClickButton1");
		Assert.True(Scene.runUntil(() => Application.openedURL != null));
		Assert.Equal(Scene.gate.upUrl, Application.openedURL);
		// Once an upgrade is needed, /sves is never requested, so no server list is fetched.
		Assert.DoesNotContain("/sves", Scene.gate.paths.Cast<string>());
	}

	[Fact]
	public void OnADeviceAClosedServerListGoesNoFurther() {
		// Unlike the other tests this one does not call editor(), so the game server keeps running
		// and the platform is not set to WindowsEditor.
		Scene.serve();
		Scene.gate.closed = true;
		Assert.True(Scene.runUntil(() => Scene.gate.paths.Contains("/sves")));
		// Fifty more steps of 0.1f give the loader time to react late; host stays empty, so no
		// server was picked.
		for (int i = 0; i < 50; i++) EngineLoop.step(0.1f);
		Assert.Equal("", Cfg.self.host);
		Assert.False(NPanelAlert.self.isActive);
		Assert.Same(NPanelLoading.self(), NPanelManager.topPanel);
	}

	[Fact]
	public void ANewerDirtyWordListReplacesTheBundledOne() {
		// 下载失败: 不记下新版本, 下次启动再下载
		editor();
		string data = Application.persistentDataPath, folder = Scene.gate.data;
		// The gate is pointed at the empty persistent folder, so it has no word list to serve and
		// the download fails.
		Scene.gate.data = data;
		Scene.gate.dirtywordVer = "2";
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		try {
			// Console output is captured to see the len==== log line; stdout is restored in
			// finally even if the wait fails.
			Assert.True(Scene.runUntil(() => log.ToString().Contains("len====")));	// 敏感词加载结束
		} finally {
			Console.SetOut(stdout);
		}
		// After the failed download no version file is written, so the next start asks again.
		Assert.False(File.Exists(data + "/dirtywordVer.txt"));

		editor();
		Application.persistentDataPath = data;
		// The gate's own data folder is restored, so this time the download succeeds.
		Scene.gate.data = folder;
		Scene.gate.dirtywordVer = "2";
		// filter changes the word only once the downloaded list has been loaded.
		Assert.True(Scene.runUntil(() => Trie.getInstanse().filter("swindle") != "swindle"));
		Assert.Equal("2", File.ReadAllText(Application.persistentDataPath + "/dirtywordVer.txt"));
		Assert.Contains("swindle", File.ReadAllText(Application.persistentDataPath + "/dirtyword.txt"));
	}
}
