// Stand-in for the AppLovin SDK: an interstitial, preloaded at start and again after each view as
// the SDK does, and a rewarded video. Its events go by SendMessage("onAppLovinEventReceived", …) to
// the object named in SetUnityAdListener.
using UnityEngine;

public static class AppLovin {

	static string listener;
	static bool interstitialReady, rewardedReady;

	public static void InitializeSdk() {
		PreloadInterstitial();
	}

	public static void SetUnityAdListener(string gameObjectName) {
		listener = gameObjectName;
	}

	public static void PreloadInterstitial() {
		AdNetwork.Load("AppLovin", fill => interstitialReady = fill);
	}

	public static bool HasPreloadedInterstitial() {
		return interstitialReady;
	}

	public static void ShowInterstitial(string placement) {
		if (!interstitialReady)
			return;
		interstitialReady = false;
		AdNetwork.Show("AppLovin", "interstitial", placement, () => {
			Send("HIDDENINTER");
			PreloadInterstitial();
		});
	}

	public static void LoadRewardedInterstitial() {
		AdNetwork.Load("AppLovin", fill => {
			rewardedReady = fill;
			Send(fill ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
		});
	}

	public static bool IsIncentInterstitialReady() {
		return rewardedReady;
	}

	public static void ShowRewardedInterstitial(string placement) {
		if (!rewardedReady)
			return;
		rewardedReady = false;
		AdNetwork.Show("AppLovin", "rewarded video", placement, () => Send("HIDDENREWARDED"), () => Send("REWARDAPPROVEDINFO"));
	}

	static void Send(string ev) {
		GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev);
	}
}
