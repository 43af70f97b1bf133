// Stand-in for the Chartboost SDK (ChartboostSDK): the SDK's object, put in the first scene, starts
// it when it wakes; rewarded videos are cached on request and again after each view, as the SDK's
// autocache does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {

		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public class Chartboost : MonoBehaviour {

		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		void Awake() {
			DontDestroyOnLoad(gameObject);
			UnityPlayer.Later(() => didInitialize?.Invoke(true));
		}

		public static void cacheRewardedVideo(CBLocation location) {
			AdNetwork.Load("Chartboost", fill => {
				if (fill)
					cached.Add(location);
			});
		}

		public static bool hasRewardedVideo(CBLocation location) {
			return cached.Contains(location);
		}

		public static void showRewardedVideo(CBLocation location) {
			if (cached.Remove(location))
				AdNetwork.Show("Chartboost", "rewarded video", location.ToString(), () => cacheRewardedVideo(location), () => didCompleteRewardedVideo?.Invoke(location, 50));
		}
	}
}
