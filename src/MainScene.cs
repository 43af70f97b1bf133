/*
 * Main menu controller. On start it sets default prefs (100 coins, sound on) and shows the stored
 * sound state on the toggle button and the music. Escape opens or closes the exit panel, but only
 * when neither the rate panel nor the info popup is open. Play shows an interstitial ad and then
 * loads the main room 0.25 s later. The exit and rate panels open only while neither of them is
 * visible. Before the texture scene loads, the current scene's name is saved so it can be returned
 * to.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScene : MonoBehaviour {

	public static MainScene _instance;
	public GameObject rateMePanel;
	public GameObject exitPanel;
	public GameObject infoPanel;
	public Button toggleSoundButton;
	public bool isTogglePressed;
	public Sprite togglePressed;
	public Sprite toggleNotPressed;
	public GameObject mainPanel;

	public ScreenFader screenFader;



	void Start()
	{
		// The static instance is set only in Start, so it is null before this object starts.
		_instance = this;


		AudioListener.volume = 1.0f;
		Screen.orientation = ScreenOrientation.Portrait;

		// These defaults are written only on first launch, when the keys don't exist yet.
		if(!PlayerPrefs.HasKey("MyCoins")){
			PlayerPrefs.SetInt("MyCoins",100);
		}

		if(!PlayerPrefs.HasKey("Sound")){
			PlayerPrefs.SetInt("Sound",1);
		}

		// isTogglePressed means sound is off. A stored 1 gives false and a stored 0 gives true.
		if(PlayerPrefs.GetInt("Sound") == 1){
			GetComponent<AudioSource>().Play();
			isTogglePressed=false;
		}else{
			isTogglePressed=true;
		}

		// This branch applies the state that was just read: it writes the same pref value back,
		// sets the sprite, and stops or plays the music.
		if(isTogglePressed){
			toggleSoundButton.GetComponent<Image>().overrideSprite = togglePressed;
			PlayerPrefs.SetInt("Sound",0);
			
			GetComponent<AudioSource>().Stop();
		}else{
			toggleSoundButton.GetComponent<Image>().overrideSprite = toggleNotPressed;
			PlayerPrefs.SetInt("Sound",1);
			
			GetComponent<AudioSource>().Play();
		}

		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// With nothing open, Escape shows the exit panel. With only the exit panel open, it
			// closes it. With the rate panel or info popup open, it does nothing.
			if(!rateMePanel.activeSelf && !exitPanel.activeSelf && InfoPanel.isInfoPanelActive == false){
				showExitPanel();
			}else if(!rateMePanel.activeSelf && exitPanel.activeSelf && InfoPanel.isInfoPanelActive == false){
				exitPanel.SetActive(false);
			}
		}
		
	}

	public void Play(){

	
		AdvertisementsManager.instance.ShowPlayInterstitial ();
		// Invoke finds the method by name, so this string must match DelaySceneLoad.
		this.Invoke ("DelaySceneLoad", 0.25f);

	}

	private void DelaySceneLoad(){

		Application.LoadLevel(Scenes.MAIN_ROOM);

	}


	public void showExitPanel(){
		if(!rateMePanel.activeSelf && !exitPanel.activeSelf)
			exitPanel.SetActive(true);
	}

	public void showRatePanel(){
		if(!rateMePanel.activeSelf && !exitPanel.activeSelf)
			rateMePanel.SetActive(true);
	}

	/// <summary>
	/// This call has no panel checks, and each call loads and creates a new popup instance from
	/// Resources.
	/// </summary>
	public void showInfoPanel(){

			Instantiate(Resources.Load("PopupCanvasInfo"));

	}

	public void ToggleSoundButton(){
		// Each press flips the state. For example, if sound is on, a press stores 0, shows the
		// pressed sprite and stops the music.
		isTogglePressed = !isTogglePressed;
		if(isTogglePressed){
			toggleSoundButton.GetComponent<Image>().overrideSprite = togglePressed;
			PlayerPrefs.SetInt("Sound",0);
			
			GetComponent<AudioSource>().Stop();
		}else{
			toggleSoundButton.GetComponent<Image>().overrideSprite = toggleNotPressed;
			PlayerPrefs.SetInt("Sound",1);
			
			GetComponent<AudioSource>().Play();
		}
	}

	public void OnButtonChose_Model(){

		// Saved so that the next scene can return here.
		PlayerPrefs.SetString (Scenes.PREVIOUS_LOADED_LEVEL, Application.loadedLevelName);
		PlayerPrefs.Save ();

		Application.LoadLevel (Scenes.TEXTURE_SCENE);
	}

	public void OnButton_PrivacyPolicy()
	{

		Application.OpenURL ("https://www.facebook.com/notes/example-games/privacy-policy/1000000000000000");

	}

}
