/*
 * Checks the mini-games menu through the built game: each button's scene, the store link, and the
 * Close that shows an interstitial and returns to the stored scene; the Amazon store is set
 * in-process through Engine.
 */
using UnityEngine;
using Xunit;

public class MiniGamesTests {

	[Fact]
	public void EachMiniGameButtonLoadsItsScene() {
		string[] screen = Game.Play("""
			load MiniGames
			click MiniGames OnButton_MiniGame1
			load MiniGames
			click MiniGames OnButton_MiniGame2
			load MiniGames
			click MiniGames OnButton_MiniGame3
			load MiniGames
			click MiniGames OnButton_MiniGame4
			load MiniGames
			click MiniGames OnButton_MiniGame5
			""");
		// Each load and click pair takes two parts, so the i-th button's scene is in part 2i.
		for (int i = 1; i <= 5; i++)
			Assert.Contains("[scene] MiniGame" + i + " loaded", screen[2 * i]);
	}

	[Fact]
	public void StoreLinksOpenTheChosenStore() {
		string[] screen = Game.Play("load MiniGames\nclick MiniGames On_Button_OpenApp com.example.game\n");
		Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.game", screen[2]);

		// UnityPlayer.Click converts the package string to the method's parameter type before
		// sending.
		string amazon = Engine.Run(
			() => new GameObject("MiniGames").AddComponent<MiniGames>().Store = MiniGames.SelectStore.Amazon_Store,
			() => UnityPlayer.Click("MiniGames", "On_Button_OpenApp", "com.example.game"));
		Assert.Contains("[url] http://www.amazon.com/gp/mas/dl/android?p=com.example.game", amazon);
	}

	[Fact]
	public void CloseAsksForTheInterstitialAndReturnsToTheSavedScene() {
		string[] screen = Game.Play("""
			load FreeCoins
			click FreeCoins OnButton_FreeCoinsMiniGames
			click MiniGames OnButton_Close
			""");
		Assert.Contains("[ad] Facebook interstitial facebook-interstitial-2 shown", screen[3]);
		// The ad and the load share one part because a step that asks for a scene runs a second
		// frame.
		Assert.Contains("[scene] FreeCoins loaded", screen[3]);
	}

	[Fact]
	public void CloseWithNoSavedSceneGoesToTheMainRoom() {
		string[] screen = Game.Play("load MiniGames\nclick MiniGames OnButton_Close\n");
		Assert.Contains("[scene] MainRoom loaded", screen[2]);
	}
}
