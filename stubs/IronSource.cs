// Stand-in for the IronSource SDK: one interstitial at a time, answering through IronSourceEvents
// on a later frame.
using System;

public class IronSourceError {
}

public class IronSourceConfig {

	public static readonly IronSourceConfig Instance = new IronSourceConfig();

	public void setClientSideCallbacks(bool status) {
	}
}

public static class IronSourceEvents {

	public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
	public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
	public static event Action onInterstitialAdShowSucceededEvent;
	public static event Action onInterstitialAdClickedEvent;
	public static event Action onInterstitialAdOpenedEvent;
	public static event Action onInterstitialAdClosedEvent;

	internal static void LoadFailed() {
		onInterstitialAdLoadFailedEvent?.Invoke(new IronSourceError());
	}

	internal static void Closed() {
		onInterstitialAdClosedEvent?.Invoke();
	}
}

public class IronSource {

	public static readonly IronSource Agent = new IronSource();
	string appKey;
	bool ready;

	public void reportAppStarted() {
	}

	/// <summary>The device's advertising ID: zeros, as where ad tracking is limited.</summary>
	public string getAdvertiserId() {
		return "00000000-0000-0000-0000-000000000000";
	}

	public void validateIntegration() {
	}

	public void setUserId(string userId) {
	}

	public void init(string appKey) {
		this.appKey = appKey;
	}

	public void loadInterstitial() {
		AdNetwork.Load("IronSource", fill => {
			ready = fill;
			if (!fill)
				IronSourceEvents.LoadFailed();
		});
	}

	public bool isInterstitialReady() {
		return ready;
	}

	public void showInterstitial() {
		if (!ready)
			return;
		ready = false;
		// Only the closed event is raised in this stub. The IronSource SDK also raises the opened
		// and show-succeeded events for a shown interstitial.
		AdNetwork.Show("IronSource", "interstitial", appKey, IronSourceEvents.Closed);
	}
}
