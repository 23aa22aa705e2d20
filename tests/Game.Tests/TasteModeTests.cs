/*
 * Drives taste mode, entered from the network alert when the gate answers but the game server is
 * stopped, and checks both its scene order and the files it saves.
 */
using UnityEngine;
using Xunit;

public class TasteModeTests {
	// 网关在, 游戏服务器不在: NetworkFailed → TasteMode → 引导岛 → 序章 → 自己的岛和主界面
	static void tasteMode(string data = null) {
		Scene.serve();
		Scene.game.stop();
		Application.platform = RuntimePlatform.WindowsEditor;
		// An earlier data folder makes this client start from the files a previous run saved.
		if (data != null) Application.persistentDataPath = data;
		NPanelAlert alert = NPanelAlert.self;
		Assert.True(Scene.runUntil(() => alert.isActive && alert.Label_Msg.text == Localization.instance.Get("NetworkFailed")));
		alert.gameObject.SendMessage("onClickButton1");
	}

	[Fact]
	public void TasteModePlaysTheGuideIslandThenThePrologueThenHome() {
		tasteMode();
		Assert.True(Scene.runUntil(() => GlVar.gameMode == GameMode.playback && SIsland.self.data != null && SIsland.self.data.name == "GuideIsland"));
		Assert.Equal(FBattle.Type.pve, FBattle.self.type);
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelPrologue.self()));
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
		Assert.Equal(Localization.instance.Get("TasteMode"), SIsland.self.data.name);
		Assert.Equal(GameMode.main, GlVar.gameMode);
		Assert.False(NPanelLoading.self().isActive);
	}

	[Fact]
	public void QuitInTasteModeSavesTheUserAndIslandThatTheNextStartReads() {
		tasteMode();
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
		GlVar.islandInfor.gold = 4321;
		// Quitting writes user.b and island.b into the data folder; a second taste mode on that
		// folder must restore the changed gold of 4321.
		EngineLoop.quit();
		string data = Application.persistentDataPath;
		Assert.True(System.IO.File.Exists(data + "/user.b"));
		Assert.True(System.IO.File.Exists(data + "/island.b"));

		tasteMode(data);
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelMain.self()));
		Assert.Equal(4321, GlVar.islandInfor.gold);
	}
}
