/*
 * Drives the main menu through the built game's typed lines, checking its first-launch grants,
 * sound toggle, panels, links and scene changes, with one case run in-process through Engine where
 * no coins are saved.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests {

	[Fact]
	public void FirstLaunchGivesCoinsAndSoundAndTheNextLaunchKeepsTheSave() {
		string save = Game.NewSave();
		string[] first = Game.Play("""
			click MainScene showInfoPanel
			click MainScene ToggleSoundButton
			""", save: save);
		// A fresh save makes the launch start the music and show the sound-on sprite.
		Assert.Contains("[sound] MainScene play", first[0]);
		Assert.Contains("[sprite] ToggleSound: sound_on", first[0]);
		Assert.Contains("[text] Novci: 100", first[1]);

		// The second launch reads the toggle the first one saved and grants no more coins.
		string[] next = Game.Play("click MainScene showInfoPanel\n", save: save);
		Assert.Contains("[sprite] ToggleSound: sound_off", next[0]);
		Assert.DoesNotContain("[sound] MainScene play", next[0]);
		Assert.Contains("[text] Novci: 100", next[1]);
	}

	[Fact]
	public void SoundToggleFlipsMusicSpriteAndSave() {
		string save = Game.NewSave();
		string[] screen = Game.Play("""
			click MainScene ToggleSoundButton
			click MainScene ToggleSoundButton
			click MainScene ToggleSoundButton
			""", save: save);
		Assert.Equal("click MainScene ToggleSoundButton\n[sprite] ToggleSound: sound_off\n[sound] MainScene stop", screen[1]);
		Assert.Equal("click MainScene ToggleSoundButton\n[sprite] ToggleSound: sound_on\n[sound] MainScene play", screen[2]);
		// Three flips end with sound off, stored as 0.
		Assert.Equal(0, Game.Saved(save)["Sound"].GetInt32());
	}

	[Fact]
	public void PlayAsksForTheInterstitialAndLoadsTheRoomAQuarterSecondLater() {
		string[] screen = Game.Play("""
			click MainScene Play
			wait 0.2
			wait 0.1
			""");
		Assert.Contains("[ad] Facebook interstitial facebook-interstitial-1 shown", screen[1]);
		// The room loads 0.25 s after the click: not within the click or the next 0.2 s, only once
		// the 0.1 s wait passes that mark.
		Assert.DoesNotContain("[scene] MainRoom loaded", screen[1] + screen[2]);
		Assert.Contains("[scene] MainRoom loaded", screen[3]);
	}

	[Fact]
	public void EscapeOpensAndClosesTheExitPanelAndExitOkQuitsWithSoundOn() {
		string save = Game.NewSave();
		string[] screen = Game.Play("""
			key Escape
			key Escape
			click MainScene showExitPanel
			click ExitPanel Cancel
			click MainScene ToggleSoundButton
			key Escape
			click ExitPanel ExitOk
			key Escape
			""", save: save);
		Assert.Contains("[show] ExitPanel", screen[1]);
		Assert.Contains("[hide] ExitPanel", screen[2]);
		Assert.Contains("[show] ExitPanel", screen[3]);
		Assert.Contains("[hide] ExitPanel", screen[4]);
		// ExitOk quits, and eight parts, the launch plus seven, show that the last Escape produced
		// no part.
		Assert.Contains("[quit]", screen[7]);
		Assert.Equal(8, screen.Length);
		// Though the toggle turned sound off, the next launch on this save plays music, so exiting
		// leaves sound on.
		Assert.Contains("[sound] MainScene play", Game.Play("", save: save)[0]);
	}

	[Fact]
	public void NoOtherPanelOpensOverTheRatePanel() {
		string[] screen = Game.Play("""
			click MainScene showRatePanel
			key Escape
			click MainScene showExitPanel
			click MainScene showRatePanel
			""");
		Assert.Contains("[show] RatePanel", screen[1]);
		// While the rate panel is up, Escape and both panel buttons print nothing beyond their own
		// line.
		Assert.Equal("key Escape", screen[2]);
		Assert.Equal("click MainScene showExitPanel", screen[3]);
		Assert.Equal("click MainScene showRatePanel", screen[4]);
	}

	[Fact]
	public void InfoPopupShowsTheCoinsAndEscapeClosesOnlyIt() {
		string[] screen = Game.Play("""
			click MainScene showInfoPanel
			key Escape
			key Escape
			""");
		Assert.Contains("[show] PopupCanvasInfo(Clone)", screen[1]);
		Assert.Contains("[text] Novci: 100", screen[1]);
		// The first Escape closes only the popup; the second reaches the exit panel.
		Assert.Equal("key Escape\n[hide] PopupCanvasInfo(Clone)", screen[2]);
		Assert.Equal("key Escape\n[show] ExitPanel", screen[3]);
	}

	[Fact]
	public void InfoPopupShowsNoCoinsWhereNoneAreSaved() {
		// Engine points the saves at a new file holding no coins, so the popup built from the
		// resource prints 0.
		string screen = Engine.Run(() => { }, () => Object.Instantiate(Resources.Load("PopupCanvasInfo")));
		Assert.Contains("[text] Novci: 0", screen);
	}

	[Fact]
	public void LinksOpenTheirUrls() {
		string[] screen = Game.Play("""
			click MainScene OnButton_PrivacyPolicy
			click MainScene showInfoPanel
			click InfoPanelButton OnButton_Autor1
			click InfoPanelButton OnButton_Autor2
			click InfoPanelButton OnButton_Autor3
			click InfoPanelButton OnButton_Autor4
			click InfoPanelButton OnButton_CC
			""");
		Assert.Contains("[url] https://www.facebook.com/notes/example-games/privacy-policy/1000000000000000", screen[1]);
		// Part 2 is the info panel click, so author i's link is in part 2 + i.
		for (int i = 1; i <= 4; i++)
			Assert.Contains("[url] https://example.com/author" + i, screen[2 + i]);
		Assert.Contains("[url] http://creativecommons.org/licenses/by/3.0", screen[7]);
	}

	[Fact]
	public void ChooseModelSavesTheMenuAndLoadsTheTextureScene() {
		string save = Game.NewSave();
		string[] screen = Game.Play("click MainScene OnButtonChose_Model\n", save: save);
		Assert.Contains("[scene] TextureScene loaded", screen[1]);
		// The scene the choice leaves is stored under the name MainMenu.
		Assert.Equal("MainMenu", Game.Saved(save)["PreviousLoadedLevel"].GetString());
	}

	[Fact]
	public void LaunchKeepsTheScreenOnAndSetsTheNotification() {
		string launch = Game.Play("")[0];
		// The launch alone keeps the screen on and sets the room notification, printed as a device
		// call.
		Assert.Contains("[screen] never sleeps", launch);
		Assert.Contains("[device] com.myawesomenotifications.AlarmReceiver.setNotification(Room, Your room is waiting for you.)", launch);
	}
}
