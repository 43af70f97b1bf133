/*
 * On start, this stops the screen from dimming and passes the game name and description text to a
 * static Java method through Android's native bridge.
 */
using UnityEngine;

public class LocalNotification : MonoBehaviour {
	
	public string gameName;
	public string descriptionText;
	int i;

	// Use this for initialization
	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		AndroidJavaObject currentActivity = new AndroidJavaObject("com.myawesomenotifications.AlarmReceiver");
		currentActivity.CallStatic("setNotification",gameName, descriptionText);	
	}

}
