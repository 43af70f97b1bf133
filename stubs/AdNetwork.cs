// Shared by the ad networks' stand-ins: every network has an ad to serve but those named in
// NO_AD_FILL (comma-separated), loads are answered on the main thread in the next frame, and a shown
// ad prints a line, then a frame later pays its reward, where it has one, and closes.
using System;
using System.Linq;
using UnityEngine;

static class AdNetwork {

	static readonly string[] noFill = (Environment.GetEnvironmentVariable("NO_AD_FILL") ?? "").Split(',').Select(n => n.Trim()).ToArray();

	internal static void Load(string network, Action<bool> answer) {
		bool fill = !noFill.Contains(network, StringComparer.OrdinalIgnoreCase);
		UnityPlayer.Later(() => answer(fill));
	}

	internal static void Show(string network, string kind, string slot, Action closed, Action reward = null) {
		string ad = "[ad] " + network + " " + kind + " " + slot;
		UnityPlayer.Print(ad + " shown");
		UnityPlayer.Later(() => {
			if (reward != null) {
				UnityPlayer.Print(ad + " pays its reward");
				reward();
			}
			UnityPlayer.Print(ad + " closed");
			closed();
		});
	}
}
