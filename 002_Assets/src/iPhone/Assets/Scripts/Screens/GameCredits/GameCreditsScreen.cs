/// <summary>
/// Single shared Place instance for game credits, identified by its name.
/// </summary>
public class GameCreditsScreen : Place {
	public static readonly GameCreditsScreen PLACE = new GameCreditsScreen();
	protected GameCreditsScreen() : base("game_credits") {}
}
