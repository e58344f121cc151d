/// <summary>
/// Scenes that can be loaded: main menu, game and market.
/// </summary>
public enum LoadingScene
{
	MainMenu,

	Game,

	Market
}
