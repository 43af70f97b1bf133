using UnityEngine;
using UnityEngine.UI;

public class CoinsPanel : MonoBehaviour {

	public static CoinsPanel instance;
	public Text novci;

	void Awake () {
		instance = this;
	}

	// The panel shows the saved coins when its scene opens.
	void Start () {
		refreshNovci();
	}

	public void refreshNovci(){
		if(PlayerPrefs.HasKey("MyCoins")){
			novci.text = PlayerPrefs.GetInt("MyCoins").ToString();
		}else{
			novci.text = "0";
		}
	}
}
