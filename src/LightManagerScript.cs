/*
 * Keeps a shared static light flag and the toggle button's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightManagerScript : MonoBehaviour {


	public static bool isLightOn;
	public Button lightToggleButton;
	public GameObject lightSource;

	public Sprite lightOnSprite;
	public Sprite lightOffSprite;

	// Use this for initialization
	void Start () {
		 
		// At start the flag is taken from the Light's intensity: any value above 0 counts as on.
		if (lightSource.GetComponent<Light> ().intensity > 0) {
			isLightOn = true;
		} else {
			isLightOn = false;
		}


	}
	

	/// <summary>
	/// Only the flag and the button sprite change here. The Light component is left alone.
	/// </summary>
	public void toggleLightSource(){
		isLightOn = !isLightOn;

		if (isLightOn == true) {
			lightToggleButton.GetComponent<Image> ().overrideSprite = lightOnSprite;
		} else {
			lightToggleButton.GetComponent<Image> ().overrideSprite = lightOffSprite;
		}

	}

}
