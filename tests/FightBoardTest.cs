// Fight scene jobs F1-F8 on the levels' data: board, talk and goals, taps, refills, pets, enemies, waves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

/// <summary>
/// Play.Board() is read as a 9 by 8 array indexed [column, row]; cell (x, y) is drawn at design
/// pixel (40 + 80x, 640 + 80y), which Tap, Biggest and the fixed coordinates in the asserts rely
/// on.
/// </summary>
public class FightBoardTest {
	// a veteran's saves with level index `level` chosen, then the app starts into its fight (not quit)
	static Game Fight(int level, params string[] saves) {
		// The level index fills the fifth underscore-separated field, so Fight(5) passes
		// "5000_10_0_500_5_0_...".
		return Play.Fight("5000_10_0_500_" + level + "_0_36_0_0_0_0_0_5_0_0_1_0_0_0_0", saves);
	}

	// a fight of `level` with its talk seen and its goals cover tapped away, whose board holds a group `want` takes
	static Game Ready(int level, Func<int, bool> want, out List<int[]> group, params string[] saves) {
		// Fresh games are started until one's board holds a wanted group; with no bound, a level
		// whose boards never qualify keeps the test running.
		while (true) {
			Game g = Fight(level, new[] { "LEVEL_ALREADY_TALK", "1_1_1_1_1_1_1_1" }.Concat(saves).ToArray());
			Play.Run(g, "tap 360 900\nwait 1");
			Td[,] b = Play.Board();
			// Start cells need type below 4 and upFloorShowType 0; group is assigned inside the
			// test, so the out value is the group that want accepted.
			for (int x = 0; x < 9; x++) for (int y = 0; y < 8; y++)
				if (b[x, y] != null && b[x, y].type < 4 && b[x, y].upFloorShowType == 0 && want((group = Group(b, x, y)).Count)) return g;
		}
	}

	// the cells of the one-colour group at (x, y), as the player sees it
	static List<int[]> Group(Td[,] b, int x, int y, List<int[]> cells = null) {
		// The one list both collects the group and serves as the visited set for the recursion.
		if (cells == null) cells = new List<int[]>();
		cells.Add(new[] { x, y });
		foreach (int[] d in new[] { new[] { 1, 0 }, new[] { -1, 0 }, new[] { 0, 1 }, new[] { 0, -1 } }) {
			int nx = x + d[0], ny = y + d[1];
			// A neighbour joins when it is on the board, of the same type, uncovered and not yet
			// listed; fog is not checked here, so Biggest nulls fogged cells first.
			if (nx >= 0 && ny >= 0 && nx < 9 && ny < 8 && b[nx, ny] != null && b[nx, ny].type == b[x, y].type && b[nx, ny].upFloorShowType == 0 && !cells.Any(c => c[0] == nx && c[1] == ny))
				Group(b, nx, ny, cells);
		}
		return cells;
	}

	static string Tap(int[] cell) {
		// Cell (2, 3), for example, gives "tap 200 880".
		return "tap " + (40 + 80 * cell[0]) + " " + (640 + 80 * cell[1]);
	}

	// the biggest group the player can tap (not under fog) of `colour`, or of any pet colour for -1
	static List<int[]> Biggest(Game g, int colour) {
		Td[,] b = Play.Board();
		// "120,960" maps to ((120 - 40) / 80, (960 - 640) / 80) = (1, 4), and that slot is set to
		// null.
		foreach (Match m in Regex.Matches(g.Screen(), @"(\d+),(\d+) 80x80 TdShow 318"))
			b[(int.Parse(m.Groups[1].Value) - 40) / 80, (int.Parse(m.Groups[2].Value) - 640) / 80] = null;
		List<int[]> best = null;
		for (int x = 0; x < 9; x++) for (int y = 0; y < 8; y++)
			if (b[x, y] != null && b[x, y].upFloorShowType == 0 && (colour < 0 ? b[x, y].type < 3 : b[x, y].type == colour)) {
				List<int[]> gr = Group(b, x, y);
				if (best == null || gr.Count > best.Count) best = gr;
			}
		return best;
	}

	// one turn: a tap on `cell`, frames until the board settles (the screen then is last), then 2 s for the blows to land
	static List<string> Turn(Game g, int[] cell) {
		List<string> seen = new List<string>();
		Play.Run(g, Tap(cell));
		// At most 1200 frames are stepped while nowMoveType is non-zero; every sixth frame's
		// screen is kept.
		for (int f = 0; f < 1200 && MainBackground.nowBackground.nowMoveType != 0; f++) {
			g.Step(1);
			if (f % 6 == 0) seen.Add(g.Screen());
		}
		seen.Add(g.Screen());
		g.Wait(2);
		return seen;
	}

	// the blood of the unit shown at design pixel `at` ("600,140"), 0 when none is there
	static int Blood(string screen, string at) {
		Match m = Regex.Match(screen, at + @" \d+x\d+ Monster \d+ blood (\d+)");
		return m.Success ? int.Parse(m.Groups[1].Value) : 0;
	}

	// the enemies on screen: position -> blood
	static Dictionary<string, int> Enemies(string screen) {
		// Only ids 10 to 19 count, which leaves out pets such as Monster 2 to 5; two enemies at
		// one position would make ToDictionary throw.
		return Regex.Matches(screen, @"(\d+,\d+) \d+x\d+ Monster 1\d blood (\d+)").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => int.Parse(m.Groups[2].Value));
	}

	static int Shared(string screen) {
		// A screen without the shared-blood line gives an empty group, and int.Parse then throws.
		return int.Parse(Regex.Match(screen, @"pets' shared blood (\d+)/").Groups[1].Value);
	}

	[Fact]
	public void F1_LevelStartsFromItsData() {
		Game g = Fight(5, "FIGHT_PET", "3_4_5");
		string s = g.Screen();
		Td[,] b = Play.Board();
		Assert.Null(b[4, 7]);
		// 71 of the 72 cells hold a piece, (4, 7) being the empty one.
		Assert.Equal(71, b.Cast<Td>().Count(t => t != null));
		Assert.True(b[3, 7].type == 1 && b[3, 7].upFloorShowType == 311 && b[5, 7].type == 1 && b[5, 7].upFloorShowType == 311);
		// These two fog sprites sit over cells (1, 4) and (6, 4).
		Assert.Contains("120,960 80x80 TdShow 318", s);
		Assert.Contains("520,960 80x80 TdShow 318", s);
		Assert.Contains("pets' shared blood 900/900", s);
		foreach (string pet in new[] { "Monster 3 ", "Monster 4 ", "Monster 5 " }) Assert.Contains(pet, s);
		Assert.Equal(2, Regex.Matches(s, "Monster 1[01] blood 380\n").Count);
		Assert.Contains("250,50 40x22 Number set 17 \"21\"", s);
		Assert.Contains("Android: DoLevel levelId=6", g.Log);
		Play.NoException(g);
	}

	[Fact]
	public void F2_TalkPagesThenGoalsCover() {
		Game g = Fight(1);
		Assert.Contains("Text \"Some spots", g.Screen());
		string s = Play.Run(g, "tap 360 700\nwait 1\ntap 360 700\nwait 1\nscreen");
		Assert.Contains("Text \"      Gems slide", s);
		s = Play.Run(g, "tap 360 700\nwait 1\nscreen");
		Assert.DoesNotContain("Text", s);
		Assert.Contains("360,640 720x820 UIMainShow 195", s);
		Assert.Equal(1, Play.Field("LEVEL_ALREADY_TALK", 1));
		Td[] before = Play.Board().Cast<Td>().ToArray();
		// 200,700 lies over cell (2, 1), yet this tap only lifts the cover.
		s = Play.Run(g, "tap 200 700\nwait 1\nscreen");
		Assert.DoesNotContain("UIMainShow 195", s);
		Assert.Equal(before, Play.Board().Cast<Td>());
		// The flattened board runs the row index fastest, so index i is cell (i / 8, i % 8).
		int gem = Array.FindIndex(before, t => t != null && t.type < 4);
		Play.Run(g, Tap(new[] { gem / 8, gem % 8 }));
		Assert.Null(Play.Board()[gem / 8, gem % 8]);
	}

	[Fact]
	public void F3_TapClearsItsGroupAndBigGroupsLeaveSpecials() {
		foreach (int n in new[] { 5, 6, 7 }) {
			List<int[]> grp;
			// n = 7 stands for any group of 7 or more.
			Game g = Ready(1, k => n < 7 ? k == n : k >= 7, out grp);
			Td[,] before = Play.Board();
			Td tapped = before[grp[0][0], grp[0][1]];
			int colour = tapped.type;
			Play.Run(g, Tap(grp[0]));
			Td[,] after = Play.Board();
			for (int x = 0; x < 9; x++) for (int y = 0; y < 8; y++)
				if (before[x, y] == null || before[x, y].type != 300) // stones beside a clear break
					Assert.Equal(grp.Any(c => c[0] == x && c[1] == y) ? null : before[x, y], after[x, y]);
			// A group of 7 or more turns the tapped piece to 314 plus its colour (colour 2 gives
			// 316); 5 gives deleteRowOrOther 161 and 6 gives 163.
			g.Wait(0.3f);
			Assert.Equal(n == 7 ? 314 + colour : colour, tapped.type);
			Assert.Equal(n == 5 ? 161 : n == 6 ? 163 : 0, tapped.deleteRowOrOther);
			Play.NoException(g);
		}
	}

	[Fact]
	public void F3_ClearsCrackNeighbouringCovers() {
		List<int[]> grp;
		Game g = Ready(2, k => k > 0, out grp);
		Td[,] b = Play.Board();
		// Columns 2 to 6 of row 6 are searched so that cell (x, 7) below the tapped piece can be
		// checked.
		int x = Enumerable.Range(2, 5).First(i => b[i, 6].type < 4);
		Turn(g, new[] { x, 6 });
		Assert.Equal(0, Play.Board()[x, 7].upFloorShowType);
		Assert.True(int.Parse(Regex.Match(g.Screen(), "250,50 20x22 Number set 17 \"(\\d)\"").Groups[1].Value) < 4);
	}

	[Fact]
	public void F4_BoardRefillsAndFallingRunsClearAsCombos() {
		List<int[]> grp;
		Game g = Ready(1, k => k > 0, out grp);
		bool combo = false;
		for (int turn = 0; turn < 10 && !combo; turn++) {
			List<string> seen = Turn(g, Biggest(g, -1)[0]);
			Assert.Equal(68, Play.Board().Cast<Td>().Count(t => t != null && !t.needMove));
			// The pattern "[1-9]\d*0" needs at least two digits ending in 0, such as "30".
			combo = seen.Any(s => Regex.IsMatch(s, "Number set 12 \"[1-9]") && Regex.IsMatch(s, "Number set 16 \"[1-9]\\d*0\""));
		}
		Assert.True(combo);
		Play.NoException(g);
	}

	[Fact]
	public void F5_PetsHitTheFirstEnemyAndHeartsHeal() {
		List<int[]> grp;
		Game g = Ready(5, k => k > 0, out grp);
		Turn(g, Biggest(g, -1)[0]);
		string s = g.Screen();
		// While the first enemy at 600,140 lives, the one at 480,268 must still be at 380.
		Assert.True(Blood(s, "600,140") < 380);
		if (Blood(s, "600,140") > 0) Assert.Equal(380, Blood(s, "480,268"));
		Assert.True(int.Parse(Regex.Match(s, @"\d+,26 (\d+)x24 UIMainShow (10|2)").Groups[1].Value) < 280);
		for (int turn = 0; turn < 6 && Shared(g.Screen()) == 900; turn++) Turn(g, Biggest(g, -1)[0]);
		int before = Shared(g.Screen());
		Assert.True(before < 900);
		// The settled screen after a turn on the biggest type-3 group must show more shared blood.
		Assert.True(Shared(Turn(g, Biggest(g, 3)[0]).Last()) > before);
	}

	[Fact]
	public void F6_PetWithAFullGaugeCastsItsSkillWhenTapped() {
		List<int[]> grp;
		Game g = Ready(9, k => k > 0, out grp);
		string s = g.Screen();
		Match pet = Regex.Match(s, @"(\d+),(\d+) \d+x\d+ Monster 2 blood");
		int px = int.Parse(pet.Groups[1].Value), py = int.Parse(pet.Groups[2].Value);
		string glow = (px + 12) + "," + (py - 108) + " 80x80 TrimEffect 689";
		// Every enemy is kept above 50 blood so the skill kills none; a dead one reads 0 in Blood
		// and would give a different loss.
		for (int turn = 0; turn < 15 && !(s.Contains(glow) && Enemies(s).Values.All(b => b > 50)); turn++) {
			Turn(g, Biggest(g, 2)[0]);
			s = g.Screen();
		}
		Assert.Contains(glow, s);
		Dictionary<string, int> before = Enemies(s);
		s = Play.Run(g, "tap " + px + " " + py + "\nwait 1\nscreen");
		Assert.Contains("360,280 720x620 UIMainShow 6", s);
		s = Play.Run(g, "wait 3\nscreen");
		Assert.DoesNotContain(glow, s);
		int[] hit = before.Select(e => e.Value - Blood(s, e.Key)).Distinct().ToArray();
		Assert.True(hit.Length == 1 && hit[0] > 0); // every enemy hit alike
	}

	[Fact]
	public void F7_EnemiesAttackOnTheirCountdown() {
		List<int[]> grp;
		Game g;
		string s;
		do { // the enemy counts down from 1, unless a long run of combos killed it at once
			g = Ready(1, k => k > 0, out grp);
			Assert.Contains("528,20 80x120 Number set 13 \"1\"", g.Screen());
			Turn(g, Biggest(g, -1)[0]);
			s = g.Screen();
			Assert.Equal(900, Shared(s));
		} while (Regex.Matches(s, "Monster 1\\d blood").Count != 1);
		Assert.Contains("528,20 80x120 Number set 13 \"0\"", s);
		Turn(g, Biggest(g, -1)[0]);
		// The enemy's attack costs the pets 63, leaving 837.
		Assert.Equal(900 - 63, Shared(g.Screen()));
	}

	[Fact]
	public void F8_WavesComeInTurnAndTheLastOneWinsTheLevel() {
		List<int[]> grp;
		Game g = Ready(2, k => k > 0, out grp, "PET_LEVEL", "99_99_99_99_99_99_99");
		List<string> enemies = new List<string>();
		for (int i = 0; i < 30 && !g.Screen().Contains("475,1054 163x159 UIMainShow 25"); i++) {
			string s = g.Screen();
			string wave = string.Join(" ", Regex.Matches(s, @"Monster 1\d blood \d+").Cast<Match>().Select(m => m.Value));
			if (wave == "") { g.Wait(1); continue; }
			if (!enemies.Contains(wave)) enemies.Add(wave);
			// The tap counter at 336,50 must drop by one per turn.
			string taps = Regex.Match(s, "336,50 \\d+x22 Number set 17 \"(\\d+)\"").Groups[1].Value;
			Turn(g, Biggest(g, -1)[0]);
			Assert.Equal(int.Parse(taps) - 1, int.Parse(Regex.Match(g.Screen(), "336,50 \\d+x22 Number set 17 \"(\\d+)\"").Groups[1].Value));
		}
		// Both a wave holding Monster 13 at 790 blood and a wave without Monster 13 must have been
		// seen.
		Assert.Contains(enemies, w => w.Contains("Monster 13 blood 790"));
		Assert.Contains(enemies, w => w.StartsWith("Monster 1") && !w.Contains("Monster 13"));
		Assert.Contains("475,1054 163x159 UIMainShow 25", g.Screen());
	}

	[Fact]
	public void TapsOnFogCoversAndStonesAreRefused() {
		List<int[]> grp;
		foreach (int level in new[] { 3, 2 }) {
			Game g = Ready(level, k => k > 0, out grp);
			Td[] before = Play.Board().Cast<Td>().ToArray();
			// Level 3 taps cells (4, 0) and (0, 4), level 2 taps (3, 7).
			Play.Run(g, level == 3 ? "tap 360 640\nwait 1\ntap 40 960\nwait 1" : "tap 280 1200\nwait 1");
			Assert.Equal(before, Play.Board().Cast<Td>());
			Assert.Contains(" Number set 17 \"21\"", g.Screen());
		}
	}

	[Fact]
	public void SpecialsClearTheirRowColumnOrColour() {
		foreach (int n in new[] { 5, 6, 7 }) {
			Td special = null;
			Game g = null;
			while (special == null) {
				List<int[]> grp;
				g = Ready(1, k => n < 7 ? k == n : k >= 7, out grp);
				special = Play.Board()[grp[0][0], grp[0][1]];
				Turn(g, grp[0]);
				// && binds before ||, so the piece is dropped if it left the board, or if it has
				// deleteRowOrOther 0 and type below 314.
				if (!Play.Board().Cast<Td>().Contains(special) || special.deleteRowOrOther == 0 && special.type < 314) special = null;
			}
			// Type 316, for example, gives colour 2.
			int x = special.tagetPositionX, y = special.tagetPositionY, colour = special.type - 314, kind = special.deleteRowOrOther;
			Td[,] b = Play.Board();
			Play.Run(g, Tap(new[] { x, y }));
			Td[,] after = Play.Board();
			// Kind 161 checks row y only, 162 column x only, 163 both, and 0 every piece of the
			// colour; pieces of type 4 or above are not checked.
			for (int i = 0; i < 9; i++) for (int j = 0; j < 8; j++)
				if (b[i, j] != null && b[i, j].type < 4 && (kind == 0 ? b[i, j].type == colour : j == y && kind != 162 || i == x && kind != 161))
					Assert.Null(after[i, j]);
		}
	}
}
