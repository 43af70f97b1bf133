// Stand-in for the AdColony SDK (AdColony): configuration, a zone's ad and its reward, answering
// through the static events of Ads on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdColony {

	public class Zone {
	}

	public class InterstitialAd {
		internal string zoneId;
	}

	public enum AdOrientationType {
		AdColonyOrientationAll
	}

	public class AppOptions {
		public AdOrientationType AdOrientation;
	}

	public class AdOptions {
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public static class Ads {

		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action OnRequestInterstitialFailed;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnExpiring;
		public static event Action<string, bool, string, int> OnRewardGranted;
		public static event Action<string, string> OnCustomMessageReceived;

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds) {
			UnityPlayer.Later(() => OnConfigurationCompleted?.Invoke(zoneIds.Select(z => new Zone()).ToList()));
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions) {
			AdNetwork.Load("AdColony", fill => {
				if (fill)
					OnRequestInterstitial?.Invoke(new InterstitialAd { zoneId = zoneId });
				else
					OnRequestInterstitialFailed?.Invoke();
			});
		}

		public static void ShowAd(InterstitialAd ad) {
			// ShowAd never raises OnOpened in this stub, and the reward is always 50 "coins". The
			// AdColony SDK raises OnOpened and grants the zone's configured reward.
			AdNetwork.Show("AdColony", "rewarded video", ad.zoneId, () => OnClosed?.Invoke(ad), () => OnRewardGranted?.Invoke(ad.zoneId, true, "coins", 50));
		}
	}
}
