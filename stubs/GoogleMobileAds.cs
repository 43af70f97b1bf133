// Stand-in for Google's AdMob SDK (GoogleMobileAds.Api): interstitials, the rewarded video and the
// banner, answering through their events on a later frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	/// <summary>
	/// Reward has no Type or Amount in this stub, unlike AdMob's Reward, which carries both.
	/// </summary>
	public class Reward : EventArgs {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition {
		BottomRight
	}

	public class InterstitialAd {

		readonly string adUnitId;
		bool loaded, destroyed;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			AdNetwork.Load("AdMob", fill => loaded = fill && !destroyed);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (!loaded)
				return;
			loaded = false;
			AdNetwork.Show("AdMob", "interstitial", adUnitId, () => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}

		public void Destroy() {
			destroyed = true;
			loaded = false;
		}
	}

	public class RewardBasedVideoAd {

		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		string adUnitId;
		bool loaded;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
			AdNetwork.Load("AdMob", fill => loaded = fill);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (!loaded)
				return;
			loaded = false;
			AdNetwork.Show("AdMob", "rewarded video", adUnitId, () => OnAdClosed?.Invoke(this, EventArgs.Empty), () => OnAdRewarded?.Invoke(this, new Reward()));
		}
	}

	/// <summary>A loaded banner shows itself unless it is hidden.</summary>
	public class BannerView {

		readonly string adUnitId;
		bool loaded, hidden, destroyed, shown;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// The size and position are ignored here, so a banner is only printed as shown or hidden.
		/// AdMob places the banner with that size at that position.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			AdNetwork.Load("AdMob", fill => {
				loaded = fill;
				Refresh();
				if (fill)
					OnAdLoaded?.Invoke(this, EventArgs.Empty);
				else
					OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
			});
		}

		public void Show() {
			hidden = false;
			Refresh();
		}

		public void Hide() {
			hidden = true;
			Refresh();
		}

		public void Destroy() {
			destroyed = true;
			Refresh();
		}

		void Refresh() {
			bool visible = loaded && !hidden && !destroyed;
			if (visible != shown)
				UnityPlayer.Print("[ad] AdMob banner " + adUnitId + (visible ? " shown" : " hidden"));
			shown = visible;
		}
	}
}
