using UnityEngine;

public class ExitPanel : MonoBehaviour {
	
	public GameObject okButton;
	public GameObject cancelButton;
	public static bool exitPanelActive;

	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{
		// Static flag tracks whether the panel is enabled, so it can be read without a reference.
		exitPanelActive = true;
	}

	void OnDisable()
	{
		exitPanelActive = false;
	}

	public void ExitOk() {
		// Sound is stored as on before quitting, so the next launch starts with sound.
		PlayerPrefs.SetInt("Sound", 1);
		Application.Quit ();
	}

	public void Cancel() {
		gameObject.SetActive(false);
	}
	
}
