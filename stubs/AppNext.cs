// Stand-in for the AppNext SDK (appnext): an interstitial whose handlers may be attached after
// loadAd, since it answers on a later frame.
using System;

namespace appnext {

	public class Ad {
	}

	public class Interstitial : Ad {

		readonly string placementId;
		bool loaded;
		public event Action<Ad> onAdLoadedDelegate;
		public event Action<Ad> onAdOpenedDelegate;
		public event Action<Ad> onAdClosedDelegate;
		public event Action<Ad, string> onAdErrorDelegate;

		public Interstitial(string placementId) {
			this.placementId = placementId;
		}

		public void loadAd() {
			AdNetwork.Load("AppNext", fill => {
				loaded = fill;
				if (fill)
					onAdLoadedDelegate?.Invoke(this);
				else
					onAdErrorDelegate?.Invoke(this, "No Ads");
			});
		}

		public void showAd() {
			if (!loaded)
				return;
			loaded = false;
			AdNetwork.Show("AppNext", "interstitial", placementId, () => {
				onAdOpenedDelegate?.Invoke(this);
				onAdClosedDelegate?.Invoke(this);
			});
		}
	}
}
