// Test helpers: a new install played through the player's scenes and commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	// a new install at the loading scene, its saves in a file of its own
	public static Game NewInstall() {
		Game g = new Game(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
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

	// a saved value as the game reads it back
	public static string Pref(string key) {
		string s = Map.AESDecrypt(PlayerPrefs.GetString(key), true);
		return s.StartsWith("huangtu") ? s.Substring(7) : s;
	}

	public static int Field(string key, int i) {
		return int.Parse(Pref(key).Split('_')[i]);
	}
}
