// Test helpers: a new install played through the player's scenes and commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	// a game whose saves are in a file of its own, not yet started
	public static Game NewGame() {
		return new Game(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
	}

	// a new install at the loading scene
	public static Game NewInstall() {
		Game g = NewGame();
		g.Step(5);
		return g;
	}

	// runs player commands, one a line ('#' lines skipped); returns what the last one printed
	public static string Run(Game g, string script) {
		string shown = "";
		foreach (string raw in script.Split('\n')) {
			string line = raw.Trim();
			if (line != "" && !line.StartsWith("#")) shown = g.Command(line);
		}
		return shown;
	}

	// a new install that has played player/first-run.txt, now in the menu
	public static Game AfterFirstRun() {
		Game g = NewInstall();
		Run(g, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "first-run.txt")));
		return g;
	}

	// saves written through the game (USER_INFO, team 0_1_2, then key, value pairs), then the app
	// starts like the phone build, into a fight of level userInfo[4]; a second on, its goals cover is up
	public static Game Fight(string userInfo, params string[] saves) {
		Game g = NewGame();
		MainBackground.WriteJustPrefsStr("USER_INFO", userInfo);
		MainBackground.WriteJustPrefsStr("FIGHT_PET", "0_1_2");
		for (int i = 0; i + 1 < saves.Length; i += 2) MainBackground.WriteJustPrefsStr(saves[i], saves[i + 1]);
		g.Step(5);
		g.Wait(1);
		return g;
	}

	// a player past both tutorials: the app starts in a fight of level userInfo[4], which the
	// pause menu quits to the menu. userInfo is USER_INFO; more saves come as key, value pairs.
	public static Game Veteran(string userInfo = "5000_10_0_500_0_0_36_0_0_0_0_0_5_0_0_1_0_0_0_0", params string[] saves) {
		Game g = Fight(userInfo, new[] { "PET_LAST_USE", "0_1_2" }.Concat(saves).ToArray());
		Run(g, "tap 360 900\nwait 1\ntap 41 41\nwait 1\ntap 276 328\nwait 2");
		return g;
	}

	// the pieces on the board by cell, from the game's Td objects (pieces going away left out)
	public static Td[,] Board() {
		Td[,] b = new Td[9, 8];
		foreach (GameObject go in Engine.SceneObjects) {
			Td td = go.GetComponent<Td>();
			if (td != null && td.type >= 0 && !td.isBeDelete) b[td.tagetPositionX, td.tagetPositionY] = td;
		}
		return b;
	}

	public static void NoException(Game g) {
		Assert.DoesNotContain(g.Log, l => l.Contains("Exception"));
	}

	// a saved value as the game reads it back
	public static string Pref(string key) {
		return MainBackground.ReadJustPrefsStr(key);
	}

	public static int Field(string key, int i) {
		return int.Parse(Pref(key).Split('_')[i]);
	}
}
