// The start: does the Unity player's part for the game's scripts. It builds each scene with the
// objects and Inspector values the scripts need, loads the main menu, then turns each typed line
// into input and runs frames, until the input ends or the game quits.
using System;
using System.Globalization;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

static class Program {

	/// <summary>
	/// Name of the first scene to load. Scenes has no constant for it, so the start keeps its own.
	/// </summary>
	const string MainMenu = "MainMenu";

	static void Main() {
		// Each scene name is paired with the method that creates its objects. These names are what
		// Application.LoadLevel and the load command can ask for.
		UnityPlayer.AddScene(MainMenu, BuildMainMenu);
		UnityPlayer.AddScene(Scenes.MAIN_ROOM, BuildMainRoom);
		UnityPlayer.AddScene(Scenes.FREE_COINS_SCENE, BuildFreeCoins);
		UnityPlayer.AddScene(Scenes.MINI_GAMES_SCENE, () => new GameObject("MiniGames").AddComponent<MiniGames>());
		// These scenes get builders that create nothing, so they can be loaded without any object
		// of theirs being built.
		foreach (string scene in new[] { Scenes.TEXTURE_SCENE, Scenes.MINI_GAME_1, Scenes.MINI_GAME_2, Scenes.MINI_GAME_3, Scenes.MINI_GAME_4, Scenes.MINI_GAME_5 })
			UnityPlayer.AddScene(scene, () => { });

		UnityPlayer.Start(MainMenu);
		string line;
		// The loop stops when Application.Quit has set hasQuit, or when ReadLine gives null at the
		// end of the input.
		while (!UnityPlayer.hasQuit && (line = Console.ReadLine()) != null) {
			// Runs of spaces count as one, so a blank or all-space line gives no words and is
			// skipped without being echoed.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// Typed lines that come from a file or a pipe are shown above what they do.
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			try {
				switch (words[0]) {
				case "click":
					// A missing object or method word throws IndexOutOfRangeException, which is
					// caught below. The fourth word is optional and is null when absent, so "click
					// A B" and "click A B C" both work.
					UnityPlayer.Click(words[1], words[2], words.Length > 3 ? words[3] : null);
					break;
				case "key":
					// Enum.Parse throws ArgumentException for an unknown name, which is caught
					// below. It also takes a number, so "key 0" presses Escape.
					UnityPlayer.Key(Enum.Parse<KeyCode>(words[1]));
					break;
				case "tap":
					UnityPlayer.Tap(words[1]);
					break;
				case "wait":
					// The invariant culture reads "wait 0.5" as half a second whatever the
					// system's locale. It takes a comma as a group separator, so "wait 1,5" waits
					// 15 seconds.
					UnityPlayer.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "load":
					// LoadLevel only records the scene to load at the start of the next frame. One
					// frame is run here so the load happens before the next line is read.
					Application.LoadLevel(words[1]);
					UnityPlayer.Frame();
					break;
				default:
					throw new FormatException();
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				// The line is dropped and the loop reads the next one. Exceptions of other types
				// are not caught here and end the run.
				Console.WriteLine("[input] not understood: " + line + " (click OBJECT METHOD [ARG], key KEY, tap OBJECT, wait SECONDS, load SCENE)");
			}
		}
		// Closing the player writes PlayerPrefs, as Unity does when the app is closed.
		PlayerPrefs.Save();
	}

	static void BuildMainMenu() {
		GameObject main = new GameObject("MainScene");
		main.AddComponent<AudioSource>();
		MainScene mainScene = main.AddComponent<MainScene>();
		// The rate and exit panels start inactive, and the exit panel's buttons are its children.
		// GameObject.Find therefore misses all of them until a panel is shown.
		mainScene.rateMePanel = Hidden("RatePanel");
		mainScene.exitPanel = Hidden("ExitPanel");
		ExitPanel exitPanel = mainScene.exitPanel.AddComponent<ExitPanel>();
		exitPanel.okButton = Child("OkButton", mainScene.exitPanel);
		exitPanel.cancelButton = Child("CancelButton", mainScene.exitPanel);
		mainScene.mainPanel = new GameObject("MainPanel");
		mainScene.toggleSoundButton = Child("ToggleSound", mainScene.mainPanel).AddComponent<Button>();
		mainScene.toggleSoundButton.gameObject.AddComponent<Image>();
		mainScene.togglePressed = new Sprite("sound_off");
		mainScene.toggleNotPressed = new Sprite("sound_on");
		mainScene.screenFader = new GameObject("ScreenFader").AddComponent<ScreenFader>();

		AdvertisementsManager ads = new GameObject("AdvertisementsManager").AddComponent<AdvertisementsManager>();
		ads.AdMobBannerID = "admob-banner";
		ads.AdMobInterstitialID_1 = "admob-interstitial-1";
		ads.AdMobInterstitialID_2 = "admob-interstitial-2";
		ads.AdMobInterstitialID_3 = "admob-interstitial-3";
		ads.AdMobInterstitialID_4 = "admob-interstitial-4";
		ads.AdMobInterstitialID_5 = "admob-interstitial-5";
		ads.AdMobRewardedVideoID_1 = "admob-rewarded-1";
		ads.FacebookInterstitialID_1 = "facebook-interstitial-1";
		ads.FacebookInterstitialID_2 = "facebook-interstitial-2";
		ads.FacebookInterstitialID_3 = "facebook-interstitial-3";
		ads.FacebookInterstitialID_4 = "facebook-interstitial-4";
		ads.FacebookInterstitialID_5 = "facebook-interstitial-5";
		ads.FacebookInterstitialID_6 = "facebook-interstitial-6";
		ads.FacebookInterstitialID_7 = "facebook-interstitial-7";
		ads.IronSourceAppKey = "ironsource-app-key";
		ads.AdColonyAppID = "adcolony-app";
		ads.AdColonyZoneID = "adcolony-zone";
		ads.AppNextInterstitialID = "appnext-interstitial";
		new GameObject("Chartboost").AddComponent<Chartboost>();

		LocalNotification notification = new GameObject("LocalNotification").AddComponent<LocalNotification>();
		notification.gameName = "Room";
		notification.descriptionText = "Your room is waiting for you.";
	}

	static void BuildMainRoom() {
		// Camera.main returns this camera. With orthographicSize 5 on the 1080×1920 screen,
		// ViewportToWorldPoint maps viewport x from 0 to 1 onto world x from −2.81 to 2.81 (5 ×
		// 1080 / 1920 = 2.8125), and viewport y onto −5 to 5.
		new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

		GameObject lamp = AnimatedObject("Lamp", "AnimationStarted", "StartSpiteAnimation", "StopSpriteAnimation", "AnimationEnded");
		lamp.GetComponent<MainRoomAnimations>().ParticleVFX = Child("LampParticles", lamp).AddComponent<ParticleSystem>();
		GameObject radio = AnimatedObject("Radio", "AnimationStarted", "StartSpiteAnimation", "PlayOneShotAudio", "StopSpriteAnimation", "AnimationEnded");
		radio.transform.GetChild(0).GetComponent<SpriteAnimator>().enabled = false;

		LightManagerScript lights = new GameObject("LightManager").AddComponent<LightManagerScript>();
		lights.lightSource = new GameObject("Light");
		lights.lightSource.AddComponent<Light>().intensity = 1;
		lights.lightToggleButton = new GameObject("LightButton").AddComponent<Button>();
		lights.lightToggleButton.gameObject.AddComponent<Image>();
		lights.lightOnSprite = new Sprite("light_on");
		lights.lightOffSprite = new Sprite("light_off");

		// The window's sprite is 2 by 3 units. Its SpriteRenderer.bounds is centred at (0, 1, 0)
		// and spans x from −1 to 1 and y from −0.5 to 2.5.
		GameObject window = new GameObject("Window");
		window.transform.position = new Vector3(0, 1, 0);
		window.AddComponent<SpriteRenderer>().sprite = new Sprite("window", 2, 3);
		DynamicObjectPositioning positioning = window.AddComponent<DynamicObjectPositioning>();
		positioning.edge = DynamicObjectPositioning.Edge.rightEdge;
		positioning.offsetSize = DynamicObjectPositioning.OffsetSize.halfSize;
	}

	static void BuildFreeCoins() {
		new GameObject("FreeCoins").AddComponent<FreeCoins>();
		GameObject panel = new GameObject("CoinsPanel");
		panel.AddComponent<CoinsPanel>().novci = Child("Novci", panel).AddComponent<Text>();
	}

	/// <summary>
	/// A room object that plays on a tap: its child carries the Animator, whose clip sends the
	/// events one every 0.2 s, the sound and the sprite frames.
	/// </summary>
	static GameObject AnimatedObject(string name, params string[] clipEvents) {
		GameObject root = new GameObject(name);
		root.AddComponent<MainRoomAnimations>();
		GameObject model = Child(name + "Model", root);
		// The clip lasts 0.2 s for each event after the first, so the last event falls exactly at
		// its end. For the lamp, 4 events run to 0.6 s. Animator.Update sends that last event
		// before it stops, because it stops only once every event is sent.
		AnimationClip clip = new AnimationClip { length = 0.2f * (clipEvents.Length - 1), events = new AnimationEvent[clipEvents.Length] };
		for (int i = 0; i < clipEvents.Length; i++)
			clip.events[i] = new AnimationEvent { time = 0.2f * i, functionName = clipEvents[i] };
		model.AddComponent<Animator>().clip = clip;
		model.AddComponent<AudioSource>();
		model.AddComponent<MainRoomAnimationsParameters>();
		model.AddComponent<SpriteRenderer>();
		// Two frames are named after the object, such as Lamp_1 and Lamp_2. At SpriteAnimator's
		// default 5 frames per second they swap every 0.2 s.
		model.AddComponent<SpriteAnimator>().frames = new[] { new Sprite(name + "_1"), new Sprite(name + "_2") };
		return root;
	}

	static GameObject Child(string name, GameObject parent) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Hidden(string name) {
		GameObject go = new GameObject(name);
		// A new object is active, so this call changes its state and prints a hide line for its
		// name.
		go.SetActive(false);
		return go;
	}
}
