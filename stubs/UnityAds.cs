// Stand-in for Unity Ads (UnityEngine.Advertisements), which the engine starts with the game: its
// placements are ready a frame later where it has ads, and again after each view; a watched view
// ends Finished.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		static bool ready;

		internal static void Initialize() {
			AdNetwork.Load("UnityAds", fill => ready = fill);
		}

		public static bool IsReady(string placementId) {
			return ready;
		}

		public static void Show(string placementId, ShowOptions showOptions) {
			if (!ready)
				return;
			ready = false;
			AdNetwork.Show("UnityAds", "video", placementId, Initialize, () => showOptions.resultCallback?.Invoke(ShowResult.Finished));
		}
	}
}
