using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;

/// <summary>Plays the game through the start, as a player does: typed lines in, the screen out.</summary>
static class Game {

	/// <summary>
	/// The screen in parts: [0] what the launch shows, then [i] what the i-th typed line shows.
	/// </summary>
	public static string[] Play(string input, string noAdFill = "", string save = null) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Start.dll")) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		start.Environment["PLAYER_PREFS"] = save ?? NewSave();
		start.Environment["NO_AD_FILL"] = noAdFill;
		using Process game = Process.Start(start);
		game.StandardInput.Write(input);
		game.StandardInput.Close();
		string screen = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return ("\n" + screen.TrimEnd('\n')).Split("\n> ");
	}

	public static string NewSave() {
		return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
	}

	public static Dictionary<string, JsonElement> Saved(string save) {
		return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(save));
	}

	public static int Count(this string[] screen, string line) {
		return string.Concat(screen).Split('\n').Count(l => l == line);
	}
}
