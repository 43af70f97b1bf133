/*
 * Handles the free-coins screen. The ad button plays a rewarded "video" ad when one is ready and
 * otherwise hands off to AdvertisementsManager. A fully watched ad adds 50 to "MyCoins" in
 * PlayerPrefs and then redraws the coins panel. The other buttons open the mini-games scene, first
 * saving the current scene's name so it can be returned to, or go back.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class FreeCoins: MonoBehaviour {

	public FreeCoins() {
		
	}	

	public void OnButton_FreeCoinsAd1(){
		if (Advertisement.IsReady("video")) {
			ShowOptions options = new ShowOptions
			{
				resultCallback = HandleShowResult
			};
			Advertisement.Show("video", options);
				
		} else {
			// This fallback path does not go through HandleShowResult, so any reward on it is not
			// given here.
			AdvertisementsManager.instance.ShowRewardedVideo();
		}
	}

	public void OnButton_FreeCoinsMiniGames(){

		// MiniGames.OnButton_Close reads this key to come back to this scene.
		PlayerPrefs.SetString (Scenes.PREVIOUS_LOADED_LEVEL, Application.loadedLevelName);
		PlayerPrefs.Save ();

		Application.LoadLevel (Scenes.MINI_GAMES_SCENE);
	}

	public void OnButton_Back(){

		if (RoomUIManager.previousLoadedLevel != null) {
			Application.LoadLevel(RoomUIManager.previousLoadedLevel);
		}else{
			Application.LoadLevel(Scenes.MAIN_ROOM);
		}

	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:

			Reward();
			RefreshCoinsCount();

				break;
			// Skipped and failed views give no coins.
			case ShowResult.Skipped:
				
				break;
			case ShowResult.Failed:

				break;
		}
	}

	public void Reward(){
		
		int currentCoins = PlayerPrefs.GetInt("MyCoins");
		// If the key is missing, GetInt returns 0, so a first reward stores 50. A balance of 120
		// becomes 170.
		currentCoins = currentCoins + 50;
		PlayerPrefs.SetInt("MyCoins",currentCoins);
		
		PlayerPrefs.Save();


	}

	public void RefreshCoinsCount(){
		CoinsPanel.instance.refreshNovci();
	}
}
