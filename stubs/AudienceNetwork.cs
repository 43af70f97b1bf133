// Stand-in for Facebook's Audience Network SDK (AudienceNetwork): interstitials that answer
// through their callbacks on a later frame.
using System;
using UnityEngine;

namespace AudienceNetwork {

	public class InterstitialAd {

		readonly string placementId;
		bool loaded, disposed;
		public Action interstitialAdDidLoad;
		public Action interstitialAdDidClose;

		public InterstitialAd(string placementId) {
			this.placementId = placementId;
		}

		/// <summary>The SDK answers through this object; here every answer comes on the main thread.</summary>
		public void Register(GameObject gameObject) {
		}

		public void LoadAd() {
			AdNetwork.Load("Facebook", fill => {
				if (fill && !disposed) {
					loaded = true;
					interstitialAdDidLoad?.Invoke();
				}
			});
		}

		public bool Show() {
			if (!loaded || disposed)
				return false;
			loaded = false;
			AdNetwork.Show("Facebook", "interstitial", placementId, () => interstitialAdDidClose?.Invoke());
			return true;
		}

		public void Dispose() {
			disposed = true;
		}
	}
}
