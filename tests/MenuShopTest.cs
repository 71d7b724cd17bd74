/*
 * Each test starts from Play.Veteran, which puts a player past both tutorials in the level map. It
 * then sends taps and drags at screen points and checks the printed screen, the game log and the
 * saved prefs. Screen lines read "x,y wxh Type id [button]", so the tap points are copied from
 * those centres. The tests check spending of gold (USER_INFO field 0) and diamonds (field 3), and
 * that billing purchases only log an Android call and grant nothing. All tests share the static
 * Engine and MainBackground state, so they depend on the no-parallelization setting in Play.
 */
using UnityEngine.Host;
using Xunit;

// ht_ui_main jobs M4-M19 (spec/jobs.md §2), tapped as a player reaches them.
public class MenuShopTest {
	/// <summary>
	/// These are shared script fragments. Pets opens the pet gallery, Ok confirms the open popup,
	/// and DragLeft swipes the lower strip from x 600 to 100 and waits 2 s for it to settle.
	/// </summary>
	const string Pets = "tap 620 1053\nwait 1\n", Ok = "tap 447 670\nwait 1\n", DragLeft = "drag 600 1150 100 1150\nwait 2\n";

	[Fact]
	public void PetGalleryOpensPetInfoAndClosesBack() {
		Game g = Play.Veteran("5000_10_0_500_0_0_36_0_0_0_0_0_5_0_0_1_0_0_0_0", "USER_PET", "0_1_3");
		Assert.Equal("0_1_3", Play.Pref("USER_PET"));
		// The button's full screen line, including its position and size, shows that the gallery
		// opened at that place.
		Assert.Contains("60,55 155x140 UIShow 117 button", Play.Run(g, Pets + "screen"));
		Assert.Contains("565,331 100x97 UIShow 202 button", Play.Run(g, "tap 417 447\nwait 1\nscreen"));
		string back = Play.Run(g, "tap 636 235\nwait 1\nscreen");
		Assert.DoesNotContain("UIShow 202 button", back);
		Assert.Contains("UIShow 117 button", back);
		// Tapping the close button listed at 60,55 leaves the menu without the gallery's button.
		Assert.DoesNotContain("UIShow 117 button", Play.Run(g, "tap 60 55\nwait 1\nscreen"));
		Play.NoException(g);
	}

	[Fact]
	public void GoldLevelsUpAPetAndItsSkill() {
		Game g = Play.Veteran();
		Play.Run(g, Pets + "tap 417 447\nwait 1\ntap 565 331\nwait 1\n" + Ok + "tap 535 882\nwait 1\n" + Ok);
		Assert.Equal(1, Play.Field("PET_LEVEL", 0));
		Assert.Equal(1, Play.Field("PET_SKILL_LEVEL", 0));
		// The start is 5000 gold; the pet level-up costs 50 and the skill level-up 100, which
		// leaves 4850.
		Assert.Equal(5000 - 50 - 100, Play.Field("USER_INFO", 0));
		Play.NoException(g);
	}

	[Fact]
	public void DiamondsUnlockAPetWhilePets4And6GoToBillingAndStayLocked() {
		Game g = Play.Veteran();
		Play.Run(g, Pets + "tap 572 712\nwait 1\ntap 456 742\nwait 1\ntap 636 235\nwait 1\n"
			+ DragLeft + DragLeft + "tap 100 613\nwait 1\ntap 456 742\nwait 1\n"
			+ DragLeft + "tap 552 575\nwait 1\ntap 456 742\nwait 1");
		Assert.Equal(1, Play.Field("PET_UNLOCK", 1));
		Assert.Equal(0, Play.Field("PET_UNLOCK", 4));
		Assert.Equal(0, Play.Field("PET_UNLOCK", 6));
		// 500 diamonds minus 400 for pet 1 leaves 100. Pets 4 and 6 only reach billing, so they
		// cost no diamonds.
		Assert.Equal(100, Play.Field("USER_INFO", 3));
		Assert.Contains("Android: DoBuyThing levelId=1 buyThingId=5172528 buyThingNumber=1", g.Log);
		Assert.Contains("Android: DoBuyThing levelId=1 buyThingId=5172529 buyThingNumber=1", g.Log);
		Play.NoException(g);
	}

	[Fact]
	public void DiamondsBuyToolsGoldAndStaminaInTheShopAndTheirPanels() {
		Game g = Play.Veteran();
		// shop, tools page: 3 of tool 0 at 15, stamina 5+5 at 45, gold 5000 at 9
		Play.Run(g, "tap 473 1012\nwait 1\ntap 373 388\nwait 1\ntap 285 525\nwait 1\ntap 484 510\nwait 0.5\ntap 484 510\nwait 0.5\n" + Ok
			+ "tap 135 752\nwait 1\n" + Ok + "tap 435 752\nwait 1\n" + Ok + "tap 652 304\nwait 1");
		Assert.Equal(3, Play.Field("USER_TOOL_NUMBER", 0));
		// Gold is 5000 + 5000 = 10000. Stamina is 10 + 5 + 5 = 20 from the two taps at 484 510.
		// Diamonds are 500 − 3×15 − 45 − 9 = 401.
		Assert.Equal("10000_20_0_401", Play.Pref("USER_INFO").Substring(0, 14));
		// HUD gold panel: 1000 at 2; HUD stamina panel: +2 at 10
		Play.Run(g, "tap 618 65\nwait 1\ntap 172 750\nwait 1\n" + Ok + "tap 652 304\nwait 1\ntap 93 65\nwait 1\ntap 172 750\nwait 1\n" + Ok);
		// Gold is 10000 + 1000, stamina is 20 + 2, and diamonds are 401 − 2 − 10 = 389.
		Assert.Equal("11000_22_0_389", Play.Pref("USER_INFO").Substring(0, 14));
		Play.NoException(g);
	}

	[Fact]
	public void DiamondPacksGiftPacksAndFirstChargeCallBillingAndGrantNothing() {
		string info = "5000_10_0_500_0_0_36_0_0_0_0_0_5_0_0_0_0_0_0_0";
		Game g = Play.Veteran(info);
		// first charge (it pops up at start one time in four, else the HUD icon opens it); then the shop's
		// gift page: star and moon packs; diamond page: the 1-yuan pack
		if (!Play.Run(g, "screen").Contains("UIShow 393")) Play.Run(g, "tap 618 350\nwait 1");
		Play.Run(g, "tap 373 910\nwait 1\ntap 473 1012\nwait 1\ntap 352 525\nwait 1\n" + Ok + "tap 352 702\nwait 1\n" + Ok
			+ "tap 545 388\nwait 1\ntap 547 520\nwait 1\n" + Ok);
		// Assert.Single requires each billing id to be logged exactly once, not repeated by a
		// double handler.
		foreach (string id in new string[] { "5172536", "5172537", "5172524", "5172530" })
			Assert.Single(g.Log, "Android: DoBuyThing levelId=1 buyThingId=" + id + " buyThingNumber=1");
		// An unchanged USER_INFO string proves that no pack added gold, diamonds or stamina.
		Assert.Equal(info, Play.Pref("USER_INFO"));
		Assert.Equal("0_0_0_0", Play.Pref("USER_TOOL_NUMBER"));
		Play.NoException(g);
	}

	[Fact]
	public void StarRewardIsGrantedOnceItsStarsAreReached() {
		Game g = Play.Veteran(saves: new string[] { "USER_LEVEL_STAR", "3_2_0" });
		// 5 stars: 200 gold and 1 of tool 0; the next reward needs 10 stars, so a second tap grants nothing
		Play.Run(g, "tap 93 190\nwait 1\ntap 363 686\nwait 1\ntap 363 686\nwait 1");
		// 5000 + 200 gold. The second tap would need 10 stars against the saved 3 + 2 + 0 = 5, so
		// the totals stay at one grant.
		Assert.Equal(5200, Play.Field("USER_INFO", 0));
		Assert.Equal(1, Play.Field("USER_INFO", 9));
		Assert.Equal(1, Play.Field("USER_TOOL_NUMBER", 0));
		Play.NoException(g);
	}

	[Fact]
	public void DailySignInGrantsOnceADayAndOpensTheUnpaidSuperGift() {
		Game g = Play.Veteran();
		// day 1: 100 gold and 1 stamina, then the super gift's OK calls billing; a second "get" grants nothing
		string shown = Play.Run(g, "tap 93 350\nwait 1\ntap 363 700\nwait 1\nscreen");
		Assert.Contains("373,910 185x103 UIShow 196 button", shown);
		Play.Run(g, "tap 373 910\nwait 1\ntap 363 700\nwait 1");
		Assert.Contains("Android: DoAndBuyThing levelId=1 buyThingId=5172538 buyThingNumber=1", g.Log);
		// 5000 + 100 gold and 10 + 1 stamina, granted once even though "get" is tapped twice.
		Assert.Equal("5100_11", Play.Pref("USER_INFO").Substring(0, 7));
		Assert.Equal(1, Play.Field("USER_INFO", 10));
		// The super gift goes to billing, so the 500 diamonds stay untouched.
		Assert.Equal(500, Play.Field("USER_INFO", 3));
		Play.NoException(g);
	}

	[Fact]
	public void SettingsSaveSoundAndMusicShowHelpAndReachTheActivity() {
		Game g = Play.Veteran();
		Play.Run(g, "key escape\nwait 1\ntap 506 580\nwait 1\ntap 552 700\nwait 1\ntap 345 912\nwait 1");
		Assert.Equal(1, Play.Field("USER_INFO", 7));
		Assert.Equal(1, Play.Field("USER_INFO", 8));
		Assert.Contains("360,1085 263x151 UIShow 351 button", Play.Run(g, "tap 403 522\nwait 1\nscreen"));
		Assert.Contains("360,1085 263x151 UIShow 356 button", Play.Run(g, "tap 360 1085\nwait 1\nscreen"));
		Assert.DoesNotContain("UIShow 356", Play.Run(g, "tap 360 1085\nwait 1\nscreen"));
		// These taps reach the activity page, whose buttons only call the Android bridge, as the
		// two log lines show.
		Play.Run(g, "tap 77 1053\nwait 1\ntap 268 525\nwait 1");
		Assert.Contains("Android: MoreGame levelId=1", g.Log);
		Assert.Contains("Android: QuitGame levelId=1", g.Log);
		Play.NoException(g);
	}

	[Fact]
	public void DisclaimerOpensAndCloses() {
		Game g = Play.Veteran();
		Assert.Contains("Text \"免责声明\"", Play.Run(g, "tap 93 480\nwait 1\nscreen"));
		Assert.DoesNotContain("免责声明", Play.Run(g, "tap 652 304\nwait 1\nscreen"));
		Play.NoException(g);
	}

	[Fact]
	public void TooLittleGoldOrDiamondsOpensTheNotEnoughPanelAndSpendsNothing() {
		// With 10 gold and 5 diamonds, both the 50-gold level-up and the 400-diamond unlock fall
		// short.
		string info = "10_10_0_5_0_0_36_0_0_0_0_0_5_0_0_1_0_0_0_0";
		Game g = Play.Veteran(info);
		// level-up at 50 gold: the gold notice, whose OK opens Buy-Gold
		Assert.Contains("360,510 339x104 UIShow 278", Play.Run(g, Pets + "tap 417 447\nwait 1\ntap 565 331\nwait 1\n" + Ok + "screen"));
		Assert.Contains("289,849 449x42 UIShow 14", Play.Run(g, Ok + "screen"));
		// unlocking pet 1 at 400 diamonds: the diamond notice, whose OK opens the shop's diamond page
		Assert.Contains("360,510 339x104 UIShow 79", Play.Run(g, "tap 652 304\nwait 1\n" + Pets + "tap 572 712\nwait 1\ntap 456 742\nwait 1\nscreen"));
		Assert.Contains("547,520 185x103 UIShow 196 button", Play.Run(g, Ok + "screen"));
		Assert.Equal(info, Play.Pref("USER_INFO"));
		Assert.Equal(0, Play.Field("PET_LEVEL", 0));
		// PET_UNLOCK keeps its single field "0", so the failed unlock wrote nothing.
		Assert.Equal("0", Play.Pref("PET_UNLOCK"));
		Play.NoException(g);
	}
}
