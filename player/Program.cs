// The text player: starts at the loading scene like the phone build, reads commands from standard input (see README).
using System;
using System.Globalization;
using UnityEngine.Host;

public static class Program {
	public static int Main() {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Game game = new Game("PlayerPrefs.txt", Console.WriteLine);
		game.Step(5);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			try {
				Console.Write(game.Command(line));
			} catch (FormatException) {
				Console.WriteLine("bad number: " + line);
			} catch (ArgumentException e) {
				Console.WriteLine(e.Message);
			}
		}
		return 0;
	}
}
