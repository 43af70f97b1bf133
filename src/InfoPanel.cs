/*
 * Info popup. While it is enabled it sets a static flag, which MainScene checks so that Escape
 * does not also open or close the exit panel. On enable it writes the stored coin count into its
 * "Money/Novci" text, or "0" if no count is stored. Escape destroys its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoPanel : MonoBehaviour {

	public static bool isInfoPanelActive;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)) {

			exitInfoPanel();
		}

	}

	void OnEnable()
	{
		isInfoPanelActive = true;

		if(PlayerPrefs.HasKey("MyCoins")){
			transform.Find("Money")
				.gameObject.transform.Find("Novci").GetComponent<Text>().text = PlayerPrefs.GetInt("MyCoins").ToString();
		}else{
			transform.Find("Money")
				.gameObject.transform.Find("Novci").GetComponent<Text>().text = "0";
		}
	}

	void OnDisable()
	{
		isInfoPanelActive = false;
	}

	public void exitInfoPanel()
	{
		// The parent is destroyed, not just this panel, so the whole popup is removed, and
		// OnDisable clears the flag.
		Destroy (gameObject.transform.parent.gameObject);
	}
}
