/// <summary>
/// Single shared Place instance for game play, identified by its name.
/// </summary>
public class GamePlayScreen : Place {
	public static readonly GamePlayScreen PLACE = new GamePlayScreen();
	protected GamePlayScreen() : base("game_play") {}
}
