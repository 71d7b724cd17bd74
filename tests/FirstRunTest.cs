using UnityEngine;
using UnityEngine.Host;
using Xunit;

public class FirstRunTest {
	[Fact]
	public void StoryAndBattleTutorialEndInTheMenu() {
		Game g = Play.AfterFirstRun();
		Assert.Equal("ht_ui_main", Engine.CurrentScene);
		Assert.Equal(1, Play.Field("USER_INFO", 6));
		Play.NoException(g);
	}

	// a save not written by the game fails its check and the game quits
	[Fact]
	public void ATamperedSaveQuitsTheGame() {
		Game g = Play.NewGame();
		PlayerPrefs.SetString("USER_INFO", "0_10_300");
		try {
			g.Step(5);
			Assert.True(Engine.QuitRequested);
		} finally {
			MainBackground.needExitApp = false;
		}
	}
}
