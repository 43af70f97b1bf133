/*
 * Mini-games menu. Five buttons load fixed scenes. A store button builds a store page address from
 * the selected Store and a given app id, then opens it. Close shows an interstitial ad, then
 * returns to the scene saved under PREVIOUS_LOADED_LEVEL by the screens that open this one. If no
 * scene was saved, it goes to the main room.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Text;

public class MiniGames: MonoBehaviour {

	public SelectStore Store = SelectStore.Google_Play;
	private string generatedURL;

	public enum SelectStore
	{
		Google_Play,
		Amazon_Store,
		App_Store
	}

	public MiniGames() {
		
		}

	// Use this for initialization
		void Start () {

		// Portrait is forced each time this scene starts.
		Screen.orientation = ScreenOrientation.Portrait;
			
	}


		public void OnButton_MiniGame1(){
			Application.LoadLevel(Scenes.MINI_GAME_1);
	}

	public void OnButton_MiniGame2(){
		Application.LoadLevel(Scenes.MINI_GAME_2);
	}

	public void OnButton_MiniGame3(){
		Application.LoadLevel(Scenes.MINI_GAME_3);
	}

	public void OnButton_MiniGame4(){
		Application.LoadLevel(Scenes.MINI_GAME_4);
	}

	public void OnButton_MiniGame5(){
		Application.LoadLevel(Scenes.MINI_GAME_5);
	}



	/// <summary>
	/// gameID is added to the store's base address as it is, with no encoding. If Store matches
	/// none of the checks, nothing is opened.
	/// </summary>
	public void On_Button_OpenApp(string gameID){

		if(Store == SelectStore.Google_Play){
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + gameID);
		} else if (Store == SelectStore.Amazon_Store){
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + gameID);
		} else if (Store == SelectStore.App_Store){
			Application.OpenURL("https://apps.apple.com/app/id" + gameID);
		}
	}

	public void OnButton_Close(){
		
		// The scene load below runs right after the ad call, without waiting for it.
		AdvertisementsManager.instance.ShowMiniGamesExitInterstitial ();


		// The saved name stays in PlayerPrefs between sessions, so the last scene saved is used,
		// even one from an earlier run.
		if (PlayerPrefs.HasKey (Scenes.PREVIOUS_LOADED_LEVEL)) {
			Application.LoadLevel (PlayerPrefs.GetString (Scenes.PREVIOUS_LOADED_LEVEL));
		} else {
			Application.LoadLevel(Scenes.MAIN_ROOM);
		}

	}
}
