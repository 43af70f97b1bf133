/*
 * Credit buttons: each one opens a URL set in the inspector for one of four authors, and one more
 * opens a fixed license page in the system browser.
 */
using UnityEngine;

public class InfoPanelButton : MonoBehaviour {


	public string Autor1;
	public string Autor2;
	public string Autor3;
	public string Autor4;

	public InfoPanelButton() {

	}

	public void OnButton_Autor1(){

		Application.OpenURL (Autor1);
	}

	public void OnButton_Autor2(){

		Application.OpenURL (Autor2);
	}

	public void OnButton_Autor3(){

		Application.OpenURL (Autor3);
	}

	public void OnButton_Autor4(){

		Application.OpenURL (Autor4);
	}


	public void OnButton_CC(){
		Application.OpenURL("http://creativecommons.org/licenses/by/3.0");
	}
}
