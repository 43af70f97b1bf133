using UnityEngine;

public class RoomUIManager : MonoBehaviour {

	/// <summary>
	/// The scene FreeCoins.OnButton_Back returns to. Null sends it to the main room.
	/// </summary>
	public static string previousLoadedLevel;

}
