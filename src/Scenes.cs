/// <summary>
/// Scene names for Application.LoadLevel, and the PlayerPrefs key of the scene to return to.
/// </summary>
public static class Scenes {

	public const string MAIN_ROOM = "MainRoom";
	public const string MINI_GAMES_SCENE = "MiniGames";
	public const string FREE_COINS_SCENE = "FreeCoins";
	public const string TEXTURE_SCENE = "TextureScene";
	public const string MINI_GAME_1 = "MiniGame1";
	public const string MINI_GAME_2 = "MiniGame2";
	public const string MINI_GAME_3 = "MiniGame3";
	public const string MINI_GAME_4 = "MiniGame4";
	public const string MINI_GAME_5 = "MiniGame5";

	public const string PREVIOUS_LOADED_LEVEL = "PreviousLoadedLevel";
}
