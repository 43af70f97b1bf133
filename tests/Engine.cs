using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Runs a scene of a test's own in this process, for the rules that the start's scenes do not
/// reach: a fresh save, and each scene's first frame.
/// </summary>
static class Engine {

	static Engine() {
		Environment.SetEnvironmentVariable("PLAYER_PREFS", Game.NewSave());
	}

	public static string Run(Action build, Action input = null) {
		lock (typeof(UnityPlayer)) {
			StringWriter screen = new StringWriter();
			UnityPlayer.Out = screen;
			string scene = Guid.NewGuid().ToString();
			UnityPlayer.AddScene(scene, build);
			UnityPlayer.Start(scene);
			input?.Invoke();
			return screen.ToString();
		}
	}
}
