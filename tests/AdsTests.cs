/*
 * Plays the built game in its own process for each case and checks the ad lines it prints,
 * choosing which networks get no fill through a comma list. Part 0 of a screen is the launch and
 * part i opens with the i-th typed line, so the indices below follow the input.
 */
using Xunit;

public class AdsTests {

	const string AllNetworks = "AdMob,Facebook,AppLovin,AppNext,IronSource,AdColony,Chartboost,UnityAds";

	/// <summary>
	/// Each row empties the networks ahead of the expected one, so the rewarded chain runs
	/// UnityAds, AdColony, AppLovin, Chartboost, AdMob.
	/// </summary>
	[Theory]
	[InlineData("", "UnityAds video video")]
	[InlineData("UnityAds", "AdColony rewarded video adcolony-zone")]
	[InlineData("UnityAds,AdColony", "AppLovin rewarded video Rewarded1")]
	[InlineData("UnityAds,AdColony,AppLovin", "Chartboost rewarded video Default")]
	[InlineData("UnityAds,AdColony,AppLovin,Chartboost", "AdMob rewarded video admob-rewarded-1")]
	public void EachWatchedAdPaysFiftyCoinsOnce(string noAdFill, string ad) {
		string save = Game.NewSave();
		string[] screen = Game.Play("""
			load FreeCoins
			click FreeCoins OnButton_FreeCoinsAd1
			wait 0.2
			click FreeCoins OnButton_FreeCoinsAd1
			wait 0.2
			""", noAdFill, save);
		Assert.Contains("[ad] " + ad + " shown", screen[2]);
		// The coins arrive during the 0.2 s wait, four 50 ms frames, not on the click: the 100 of
		// a first launch plus 50 gives 150.
		Assert.Contains("[text] Novci: 150", screen[3]);
		Assert.Contains("[ad] " + ad + " shown", screen[4]);
		Assert.Contains("[text] Novci: 200", screen[5]);
		// Counting whole lines over all parts shows the second ad paid once, and the save holds
		// the same sum.
		Assert.Equal(1, screen.Count("[text] Novci: 200"));
		Assert.Equal(200, Game.Saved(save)["MyCoins"].GetInt32());
	}

	[Fact]
	public void NoAdAnywhereGivesNothing() {
		string[] screen = Game.Play("""
			load FreeCoins
			click FreeCoins OnButton_FreeCoinsAd1
			wait 0.2
			click AdvertisementsManager ShowPlayInterstitial
			""", AllNetworks);
		// With every network empty, neither button shows an ad and the coins stay below 150.
		Assert.DoesNotContain("[ad]", string.Concat(screen));
		Assert.DoesNotContain("[text] Novci: 150", string.Concat(screen));
	}

	[Fact]
	public void FreeCoinsLeadToTheMiniGamesAndBackToTheRoom() {
		string save = Game.NewSave();
		string[] screen = Game.Play("""
			load FreeCoins
			click FreeCoins OnButton_FreeCoinsMiniGames
			load FreeCoins
			click FreeCoins OnButton_Back
			""", save: save);
		Assert.Contains("[scene] MiniGames loaded", screen[2]);
		// Leaving for the mini-games stores the scene that was left, which later returns read.
		Assert.Equal("FreeCoins", Game.Saved(save)["PreviousLoadedLevel"].GetString());
		Assert.Contains("[scene] MainRoom loaded", screen[4]);
	}

	[Fact]
	public void TheManagerRequestsEveryNetworkAndLivesOnInEveryScene() {
		// The AdvertisementsManager is still found after MainRoom replaces the launch scene, so it
		// survives scene loads.
		string[] screen = Game.Play("""
			load MainRoom
			click AdvertisementsManager ShowPlayInterstitial
			click AdvertisementsManager ShowMiniGamesExitInterstitial
			click AdvertisementsManager ShowMiniGame1Interstitial
			click AdvertisementsManager ShowMiniGame2Interstitial
			click AdvertisementsManager ShowMiniGame3Interstitial
			click AdvertisementsManager ShowMiniGame4Interstitial
			click AdvertisementsManager ShowMiniGame5Interstitial
			click AdvertisementsManager ShowRewardedVideo
			""");
		// Slots follow the calls: Play is 1, MiniGamesExit 2, MiniGame1 to MiniGame5 are 3 to 7,
		// so part 1 + slot holds that click.
		for (int slot = 1; slot <= 7; slot++)
			Assert.Contains("[ad] Facebook interstitial facebook-interstitial-" + slot + " shown", screen[1 + slot]);
		Assert.Contains("[ad] AdColony rewarded video adcolony-zone shown", screen[9]);
	}

	[Theory]
	[InlineData("", "Facebook interstitial facebook-interstitial-1", "Facebook interstitial facebook-interstitial-3")]
	[InlineData("Facebook", "AdMob interstitial admob-interstitial-1", "AdMob interstitial admob-interstitial-3")]
	[InlineData("Facebook,AdMob", "AppLovin interstitial 1", "AppLovin interstitial 3")]
	[InlineData("Facebook,AdMob,AppLovin", "AppNext interstitial appnext-interstitial", "AppNext interstitial appnext-interstitial")]
	[InlineData("Facebook,AdMob,AppLovin,AppNext", "IronSource interstitial ironsource-app-key", "IronSource interstitial ironsource-app-key")]
	public void InterstitialChainsShowTheFirstNetworkWithAnAd(string noAdFill, string play, string miniGame1) {
		string[] screen = Game.Play("""
			wait 0.1
			click AdvertisementsManager ShowPlayInterstitial
			wait 0.1
			click AdvertisementsManager ShowMiniGame1Interstitial
			""", noAdFill);
		// AppNext and IronSource use one id for both slots, while the first three networks have
		// one id per slot.
		Assert.EndsWith("[ad] " + play + " shown", screen[2]);
		Assert.EndsWith("[ad] " + miniGame1 + " shown", screen[4]);
		// Exactly two shows: a click takes the first network with an ad and goes no further down
		// the chain.
		Assert.Equal(2, string.Concat(screen).Split(" shown").Length - 1);
	}

	[Fact]
	public void AClosedSlotLoadsAgainAndShowsAgain() {
		string[] screen = Game.Play("""
			click AdvertisementsManager ShowPlayInterstitial
			click AdvertisementsManager ShowPlayInterstitial
			wait 0.1
			click AdvertisementsManager ShowPlayInterstitial
			""", "AdMob,AppLovin,AppNext,IronSource");
		Assert.Contains("[ad] Facebook interstitial facebook-interstitial-1 shown", screen[1]);
		// Clicking while the ad is up only closes it; nothing new shows.
		Assert.Equal("click AdvertisementsManager ShowPlayInterstitial\n[ad] Facebook interstitial facebook-interstitial-1 closed", screen[2]);
		// After two frames of waiting the closed slot is loaded again and shows the same id.
		Assert.Contains("[ad] Facebook interstitial facebook-interstitial-1 shown", screen[4]);
	}

	[Fact]
	public void TheBannerShowsInTheMiniGamesAndFreeCoinsScenesOnly() {
		string[] screen = Game.Play("""
			wait 0.1
			load MiniGames
			load MainRoom
			load FreeCoins
			""");
		Assert.DoesNotContain("[error]", screen[0]);
		Assert.DoesNotContain("banner", screen[0] + screen[1]);
		// The banner shows in MiniGames, hides when MainRoom loads and shows again in FreeCoins.
		Assert.Contains("[ad] AdMob banner admob-banner shown", screen[2]);
		Assert.Contains("[ad] AdMob banner admob-banner hidden", screen[3]);
		Assert.Contains("[ad] AdMob banner admob-banner shown", screen[4]);
	}

	[Theory]
	[InlineData("AppLovin,AppNext,IronSource")]
	[InlineData("Facebook,AppLovin,AppNext,IronSource")]
	public void DestroyedInterstitialsAndBannerShowNoMore(string noAdFill) {
		// One row leaves Facebook with fill, so destroying must stop a network that could still
		// answer.
		string[] screen = Game.Play("""
			load MiniGames
			click AdvertisementsManager DestroyInterstitials
			click AdvertisementsManager ShowPlayInterstitial
			click AdvertisementsManager ShowMiniGamesExitInterstitial
			load FreeCoins
			""", noAdFill);
		Assert.Contains("[ad] AdMob banner admob-banner shown", screen[1]);
		Assert.Equal("click AdvertisementsManager DestroyInterstitials\n[ad] AdMob banner admob-banner hidden", screen[2]);
		// After destroying, neither interstitial shows and loading FreeCoins does not bring the
		// banner back.
		Assert.DoesNotContain("[ad]", screen[3] + screen[4] + screen[5]);
	}
}
