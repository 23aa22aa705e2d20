/*
 * Checks the start scene with no server running: the company panel, then loading with a failed
 * version check, and the dirty-word filter filled from bundled data.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void StartShowsLoadingThenTheVersionAlertWhoseButtonRetries() {
		Scene.start();
		NPanelAlert alert = NPanelAlert.self;
		Assert.True(Scene.runUntil(() => NPanelManager.topPanel == NPanelCompany.self && NPanelCompany.self.isActive));
		Assert.True(Scene.runUntil(() => alert.isActive));
		NPanelLoading loading = NPanelLoading.self();
		Assert.Same(loading, NPanelManager.topPanel);
		Assert.Equal("Version: 1.25", loading.LabelVersion.text);
		Assert.Equal(Localization.instance.Get("CheckVersionFailed"), alert.Label_Msg.text);

		// The first button hides the alert and retries; the check fails again and the alert
		// reopens over the loading panel.
		alert.gameObject.SendMessage("onClickButton1");
		Assert.False(alert.isActive);
		Assert.True(Scene.runUntil(() => alert.isActive));
		Assert.True(loading.isActive);
	}

	[Fact]
	public void MainLoadsTheBundledDirtyWordsIntoTheFilter() {
		Scene.start();
		Assert.True(Scene.runUntil(() => Trie.getInstanse().filter("you idiot") != "you idiot"));
		Assert.Equal("you ***** *******", Trie.getInstanse().filter("you idiot badword"));
	}
}
