// The fight's tools, pause menu, end talk and win/lose panels, played through taps.
using System;
using System.Linq;
using UnityEngine.Host;
using Xunit;

public class FightPanelTest {
	// gold 5000, stamina 10, diamonds 500, tutorial done, chosen level {0}, levels up to {0} open
	static string Info(int level) {
		return "5000_10_0_500_" + level + "_0_36_0_0_0_0_0_" + level + "_0_0_1_0_0_0_0";
	}

	const string STRONG = "500_500_500_500_500_500_500_500_500";

	// saves written through the game, then the app starts in a fight of level userInfo[4]
	// (team 0_1_2 unless saved) and the goals cover is tapped away
	static Game Fight(string userInfo, params string[] saves) {
		Game g = Play.Fight(userInfo, saves);
		Play.Run(g, "tap 360 900\nwait 1");
		return g;
	}

	// the still, plain pet-colour pieces on the board (read from the game), as their cells
	static Td[] Gems() {
		return Play.Board().Cast<Td>().Where(t => t != null && t.type <= 2 && t.upFloorShowType == 0 && !t.needMove).ToArray();
	}

	static void TapCell(Game g, int x, int y) {
		g.Tap(40 + 80 * x, 640 + 80 * y);
	}

	// taps a pet-colour gem each 2.5 s until an end talk or a result panel is up; returns the screen
	static string PlayToEnd(Game g) {
		for (int i = 0; i < 300; i++) {
			string s = g.Screen();
			if (s.Contains("Text \"") || s.Contains("UIMainShow 37")) return s;
			Td[] gems = Gems();
			if (i % 5 == 0 && gems.Length > 0) TapCell(g, gems[i * 7 % gems.Length].tagetPositionX, gems[i * 7 % gems.Length].tagetPositionY);
			g.Wait(0.5f);
		}
		return g.Screen();
	}

	[Fact]
	public void ToolsActAndSaveTheirCountsAndNoneLeftCallsBilling() {
		Game g = Fight(Info(0), "USER_TOOL_NUMBER", "2_1_1_1");
		Td gem = Gems()[0];
		Play.Run(g, "tap 311 496\nwait 0.5");
		TapCell(g, gem.tagetPositionX, gem.tagetPositionY);
		g.Wait(2);
		Assert.InRange(gem.type, 314, 317);
		Assert.Equal("1_1_1_1", Play.Pref("USER_TOOL_NUMBER"));
		// the bomb it made can't be turned again: that costs nothing and the tool stays chosen
		Play.Run(g, "tap 311 496\nwait 0.5");
		TapCell(g, gem.tagetPositionX, gem.tagetPositionY);
		Assert.Equal("1_1_1_1", Play.Pref("USER_TOOL_NUMBER"));
		gem = Gems()[0];
		TapCell(g, gem.tagetPositionX, gem.tagetPositionY);
		g.Wait(2);
		Assert.InRange(gem.type, 314, 317);
		Assert.Equal("0_1_1_1", Play.Pref("USER_TOOL_NUMBER"));

		gem = Gems()[0];
		Play.Run(g, "tap 424 495\nwait 0.5");
		TapCell(g, gem.tagetPositionX, gem.tagetPositionY);
		Assert.Equal(-1, gem.type);
		Assert.Equal("0_0_1_1", Play.Pref("USER_TOOL_NUMBER"));
		g.Wait(2);

		string before = g.Screen().Split("board")[1];
		Play.Run(g, "tap 544 496\nwait 0.5");
		Assert.NotEqual(before, g.Screen().Split("board")[1]);
		Assert.Equal("0_0_0_1", Play.Pref("USER_TOOL_NUMBER"));

		MainBackground fight = MainBackground.nowBackground;
		for (int i = 0; i < 20 && fight.monsterNowBlood == fight.monsterAllBlood; i++) {
			gem = Gems()[0];
			TapCell(g, gem.tagetPositionX, gem.tagetPositionY);
			g.Wait(2.5f);
		}
		Assert.True(fight.monsterNowBlood < fight.monsterAllBlood);
		Play.Run(g, "tap 662 495\nwait 0.5");
		Assert.Equal(fight.monsterAllBlood, fight.monsterNowBlood);
		Assert.Equal("0_0_0_0", Play.Pref("USER_TOOL_NUMBER"));

		g.Wait(2);
		gem = Gems()[0];
		Play.Run(g, "tap 311 496\nwait 0.5");
		TapCell(g, gem.tagetPositionX, gem.tagetPositionY);
		Assert.Contains(g.Log, l => l.Contains("DoBuyThing") && l.Contains("buyThingId=" + HT_UI_MAIN.BUY_PRODUCT_ID[9]));
		Assert.True(gem.isBeDelete);
		Assert.Equal("0_0_0_0", Play.Pref("USER_TOOL_NUMBER"));
		Play.NoException(g);
	}

	[Fact]
	public void PauseResumesTogglesSoundAndMusicRetriesAndQuits() {
		Game g = Fight(Info(0));
		const string RESUME = "371,534 217x228 UIMainShow 53";
		Assert.DoesNotContain(RESUME, g.Screen());
		Assert.Contains(RESUME, Play.Run(g, "key escape\nwait 1\nscreen"));
		Play.Run(g, "tap 520 384\nwait 0.5\ntap 568 506\nwait 0.5");
		Assert.Equal(1, Play.Field("USER_INFO", 8));
		Assert.Equal(1, Play.Field("USER_INFO", 7));
		Assert.DoesNotContain(RESUME, Play.Run(g, "tap 371 534\nwait 1\nscreen"));

		Assert.Contains(RESUME, Play.Run(g, "tap 41 41\nwait 1\nscreen"));
		Play.Run(g, "tap 413 329\nwait 2");
		Assert.Equal(2, g.Log.Count(l => l == "Scene loaded: main_fight"));
		Assert.Equal(9, Play.Field("USER_INFO", 1));

		Play.Run(g, "tap 360 900\nwait 1\ntap 41 41\nwait 1\ntap 276 328\nwait 2");
		Assert.Equal("ht_ui_main", Engine.CurrentScene);
		Assert.Equal(9, Play.Field("USER_INFO", 1));
		Play.NoException(g);
	}

	[Fact]
	public void WinSavesStarsLevelAndGoodsRedoCostsStaminaNextOpensTheNextLevel() {
		// level 3's goals, within 240 s and at most 21 taps, are both met by strong pets: 3 stars
		Game g = Fight(Info(3), "PET_LEVEL", STRONG, "LEVEL_ALREADY_TALK", "0_0_0_1");
		Assert.Contains("UIMainShow 25", PlayToEnd(g));
		Assert.Equal(3, Play.Field("USER_LEVEL_STAR", 3));
		Assert.Equal(4, Play.Field("USER_INFO", 12));
		Assert.InRange(Play.Field("USER_INFO", 0), 5050, 5100);
		Assert.InRange(Play.Field("USER_INFO", 3), 501, 502);
		int stamina = Play.Field("USER_INFO", 1);
		Assert.InRange(stamina, 11, 12);

		Play.Run(g, "wait 4\ntap 229 1054\nwait 2");
		Assert.Equal(2, g.Log.Count(l => l == "Scene loaded: main_fight"));
		Assert.Equal(stamina - 1, Play.Field("USER_INFO", 1));

		Play.Run(g, "tap 360 900\nwait 1");
		Assert.Contains("UIMainShow 25", PlayToEnd(g));
		string menu = Play.Run(g, "wait 4\ntap 475 1054\nwait 3\nscreen");
		Assert.Equal("ht_ui_main", Engine.CurrentScene);
		Assert.Equal(4, Play.Field("USER_INFO", 4));
		Assert.Contains("360,1012 375x148 UIShow 163 button", menu);
		Play.NoException(g);
	}

	[Fact]
	public void EndTalkShowsOnlyOnTheOutcomeItsConditionNames() {
		// level 0's end talk has condition 1, shown on a win
		Game g = Fight(Info(0), "PET_LEVEL", STRONG);
		Assert.Contains("Text \"Great!", PlayToEnd(g));
		string s = "";
		for (int i = 0; i < 5 && !s.Contains("UIMainShow 25"); i++) s = Play.Run(g, "tap 360 900\nwait 3\nscreen");
		Assert.Contains("UIMainShow 25", s);
		Assert.Equal(11, Play.Field("LEVEL_ALREADY_TALK", 0));
		Play.NoException(g);

		// level 2's has condition 2, shown on a loss (one pet of level 0)
		g = Fight(Info(2), "FIGHT_PET", "0_-1_-1", "LEVEL_ALREADY_TALK", "0_0_1");
		Assert.Contains("Oh no, the", PlayToEnd(g));
		Assert.Contains("UIMainShow 44", Play.Run(g, "wait 1\ntap 360 900\nwait 3\nscreen"));
		Play.NoException(g);
	}

	[Fact]
	public void LosePanelBuyIsUnpaidRedoCostsStaminaOutGoesToTheMenu() {
		// one pet of level 0 against level 120's waves
		Game g = Fight(Info(119), "FIGHT_PET", "0_-1_-1", "USER_TOOL_NUMBER", "1_1_1_1", "PET_UNLOCK", "1_0_1_0_0_0_0");
		PlayToEnd(g);
		Assert.Contains("360,880 176x105 UIMainShow 231 button", Play.Run(g, "wait 4\nscreen"));
		Play.Run(g, "tap 360 880\nwait 1");
		string[] offers = { HT_UI_MAIN.BUY_PRODUCT_ID[13], HT_UI_MAIN.BUY_PRODUCT_ID[4], HT_UI_MAIN.BUY_PRODUCT_ID[5] };
		Assert.Contains(g.Log, l => l.StartsWith("Android: DoBuyThing") && offers.Any(id => l.Contains("buyThingId=" + id + " ")));
		Assert.Equal("1_1_1_1", Play.Pref("USER_TOOL_NUMBER"));
		Assert.Equal("1_0_1_0_0_0_0", Play.Pref("PET_UNLOCK"));
		Assert.Equal("5000_10_0_500", string.Join("_", Play.Pref("USER_INFO").Split('_').Take(4)));

		Play.Run(g, "tap 229 1054\nwait 2");
		Assert.Equal(2, g.Log.Count(l => l == "Scene loaded: main_fight"));
		Assert.Equal(9, Play.Field("USER_INFO", 1));

		Play.Run(g, "tap 360 900\nwait 1");
		PlayToEnd(g);
		Play.Run(g, "wait 4\ntap 475 1054\nwait 2");
		Assert.Equal("ht_ui_main", Engine.CurrentScene);
		Assert.Equal(9, Play.Field("USER_INFO", 1));
		Play.NoException(g);
	}

	[Fact]
	public void PetsSharedBloodAtZeroLosesTheFight() {
		// one pet of level 0 at level 5, whose end talk (condition 1) is for a win only
		Game g = Fight(Info(5), "FIGHT_PET", "0_-1_-1", "LEVEL_ALREADY_TALK", "0_0_0_0_0_1");
		string s = PlayToEnd(g);
		Assert.Contains("pets' shared blood 0/320", s);
		Assert.DoesNotContain("Text \"", s);
		s = Play.Run(g, "wait 4\nscreen");
		Assert.Contains("475,1054 135x140 UIMainShow 44", s);
		Assert.DoesNotContain("UIMainShow 25", s);
		Assert.Equal("", Play.Pref("USER_LEVEL_STAR"));
		Assert.Equal(Info(5), Play.Pref("USER_INFO"));
		Play.NoException(g);
	}
}
