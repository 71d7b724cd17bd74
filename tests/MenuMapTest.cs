using System;
using System.Linq;
using UnityEngine.Host;
using Xunit;

// The level map (ht_ui_main): browse it, pick a level, choose pets and start, stamina, the menu tutorial.
public class MenuMapTest {
	// the centre of the first shown line that ends with what, or null
	static float[] At(string screen, string what) {
		foreach (string line in screen.Split('\n'))
			if (line.EndsWith(what)) {
				string[] xy = line.Split(' ')[0].Split(',');
				return new float[] { float.Parse(xy[0]), float.Parse(xy[1]) };
			}
		return null;
	}

	static string Label(int level) {
		return "Number set 8 \"" + level + "\"";
	}

	[Fact]
	public void DraggingTheMapShowsHigherLevelsAndStopsAtTheTop() {
		Game g = Play.Veteran();
		Assert.Equal(new float[] { 374, 557 }, At(g.Screen(), Label(1)));
		string s = Play.Run(g, "drag 360 300 360 600\nwait 2\nscreen");
		Assert.Null(At(s, Label(1)));
		Assert.NotNull(At(s, Label(11)));
		s = Play.Run(g, "drag 360 1000 360 100\nwait 3\nscreen");
		Assert.Equal(new float[] { 374, 557 }, At(s, Label(1)));
		Play.NoException(g);
	}

	[Fact]
	public void AnOpenLevelOpensFightBeforeAndIsSaved() {
		Game g = Play.Veteran();
		string s = Play.Run(g, "tap 262 413\nwait 1\nscreen");
		Assert.Equal(new float[] { 360, 1012 }, At(s, "UIShow 163 button"));
		Assert.Equal(1, Play.Field("USER_INFO", 4));
		Play.NoException(g);
	}

	[Fact]
	public void AStarGatedLevelOpensStarNotEnoughWhoseBuyGrantsNothing() {
		// levels up to 11 open, no stars: level 11 needs 12
		Game g = Play.Veteran("5000_10_0_500_0_0_36_0_0_0_0_0_10_0_0_1_0_0_0_0");
		string s = Play.Run(g, "drag 360 300 360 600\nwait 2\nscreen");
		float[] level = At(s, Label(11));
		string tap = "tap " + level[0] + " " + (level[1] - 10) + "\nwait 1\n";
		s = Play.Run(g, tap + "screen");
		Assert.NotNull(At(s, "UIShow 369 button"));
		Assert.NotNull(At(s, "Number set 18 \"12\""));
		s = Play.Run(g, "tap 487 385\nwait 1\nscreen");
		Assert.Null(At(s, "UIShow 369 button"));
		s = Play.Run(g, tap + "tap 383 531\nwait 1\nscreen");
		Assert.Contains(g.Log, l => l.StartsWith("Android: DoBuyThing"));
		Assert.Null(At(s, "UIShow 369 button"));
		Assert.Null(At(s, "UIShow 163 button"));
		Assert.Equal(0, Play.Field("USER_INFO", 13));
		Assert.Equal(0, Play.Field("USER_INFO", 4));
	}

	[Fact]
	public void StartSpendsStaminaSavesTheTeamAndLoadsTheFight() {
		Game g = Play.Veteran();
		// level 1 (team: pets 0 and 2, pet 1 is locked), take pets 2 and 0 out, tap pet 2 into slot 1, start
		string s = Play.Run(g, "tap 374 547\nwait 1\ntap 566 496\nwait 1\ntap 163 849\nwait 1\ntap 358 849\nwait 1\nscreen");
		Assert.Equal(new float[] { 163, 496 }, At(s, "TrimEffect 747"));
		Play.Run(g, "tap 360 1012\nwait 2");
		Assert.Equal(9, Play.Field("USER_INFO", 1));
		Assert.Equal("2_-1_-1", Play.Pref("FIGHT_PET"));
		Assert.Equal("2_-1_-1", Play.Pref("PET_LAST_USE"));
		Assert.Equal("main_fight", Engine.CurrentScene);
		Play.NoException(g);
	}

	[Fact]
	public void StartWithNoStaminaOpensBuyStamina() {
		Game g = Play.Veteran("5000_0_0_500_0_0_36_0_0_0_0_0_5_0_0_1_0_0_0_0");
		string s = Play.Run(g, "tap 374 547\nwait 1\ntap 360 1012\nwait 2\nscreen");
		Assert.Equal("ht_ui_main", Engine.CurrentScene);
		Assert.NotNull(At(s, "UIShow 196 button"));
		Assert.Equal(0, Play.Field("USER_INFO", 1));
		Assert.Equal("0_1_2", Play.Pref("FIGHT_PET"));
	}

	[Fact]
	public void StaminaRegeneratesFromLastGetPower() {
		// stamina 3, last point an hour and a minute ago: +3, the clock moves on by 3 x 1200 s
		double last = Math.Floor((DateTime.Now - new DateTime(1900, 1, 1)).TotalSeconds) - 3660;
		Game g = Play.Veteran("5000_3_0_500_0_0_36_0_0_0_0_0_5_0_0_1_0_0_0_0", "LAST_GET_POWER", last.ToString());
		Assert.Equal(116, At(g.Screen(), "Number set 18 \"6\"")[1]);
		// the bar shows the left 6/10 of its picture
		UIShow bar = Engine.SceneObjects.Select(o => o.GetComponent<UIShow>()).First(u => u != null && u.type == 156);
		UnityEngine.Vector2[] uv = bar.GetComponent<UnityEngine.MeshFilter>().mesh.uv;
		Assert.Equal(0.6f * (UIShow.imgUv[156, 0, 2] - UIShow.imgUv[156, 0, 0]) / 2048f, Math.Abs(uv[6].x - uv[7].x), 4);
		Assert.Equal(6, Play.Field("USER_INFO", 1));
		Assert.Equal(last + 3600, double.Parse(Play.Pref("LAST_GET_POWER")));
	}

	// the board cell to tap: a colour bomb, else the largest group of one colour; null while pieces move
	static float[] Pick(string screen) {
		string[][] rows = screen.Split('\n').Where(l => l.StartsWith(" row ")).Select(l => l.Substring(l.IndexOf(':') + 2).Split(' ')).ToArray();
		float[] best = null;
		int most = 0;
		for (int y = 0; y < rows.Length; y++)
			for (int x = 0; x < rows[y].Length; x++) {
				int t;
				if (rows[y][x].EndsWith("v")) return null;
				if (!int.TryParse(rows[y][x], out t)) continue;
				int n = t >= 314 && t <= 317 ? 99 : t < 4 ? Group(rows, x, y, rows[y][x], new bool[rows.Length, 9]) : 0;
				if (n > most) { most = n; best = new float[] { 40 + 80 * x, 640 + 80 * y }; }
			}
		return best;
	}

	static int Group(string[][] rows, int x, int y, string t, bool[,] seen) {
		if (y < 0 || y >= rows.Length || x < 0 || x >= rows[y].Length || seen[y, x] || rows[y][x] != t) return 0;
		seen[y, x] = true;
		return 1 + Group(rows, x + 1, y, t, seen) + Group(rows, x - 1, y, t, seen) + Group(rows, x, y + 1, t, seen) + Group(rows, x, y - 1, t, seen);
	}

	[Fact]
	public void MenuTutorialRunsFromItsFirstStepToItsEnd() {
		Game g = Play.AfterFirstRun();
		// talk pages go on a tap anywhere, else the highlighted button; in the fight of level 1 (step 10/11)
		// tap a bomb or the largest group; next when won, redo when lost
		for (int i = 0; i < 1000 && Play.Field("USER_INFO", 6) < 36; i++) {
			string s = g.Screen();
			float[] at = Engine.CurrentScene != "main_fight" ? At(s, "TrimEffect 783") ?? new float[] { 360, 900 }
				: At(s, "UIMainShow 25") != null ? new float[] { 475, 1054 } : At(s, "UIMainShow 44") != null ? new float[] { 229, 1054 } : Pick(s);
			Play.Run(g, at == null ? "wait 0.5" : "tap " + at[0] + " " + at[1] + "\nwait 1.5");
		}
		string end = Play.Run(g, "tap 360 900\nwait 1.5\nscreen");
		Assert.Equal(36, Play.Field("USER_INFO", 6));
		Assert.Equal(1, Play.Field("USER_INFO", 12));
		Assert.Null(At(end, "TrimEffect 783"));
		Play.NoException(g);
	}
}
