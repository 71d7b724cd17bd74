using UnityEngine.Host;
using Xunit;

public class FirstRunTest {
	[Fact]
	public void StoryAndBattleTutorialEndInTheMenu() {
		Game g = Play.AfterFirstRun();
		Assert.Equal("ht_ui_main", Engine.CurrentScene);
		Assert.Equal(1, Play.Field("USER_INFO", 6));
		Assert.DoesNotContain(g.Log, l => l.Contains("Exception"));
	}
}
