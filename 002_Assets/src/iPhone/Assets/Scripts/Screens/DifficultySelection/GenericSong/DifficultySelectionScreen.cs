/// <summary>
/// Single shared Place instance for difficulty selection, identified by its name string.
/// </summary>
public class DifficultySelectionScreen : Place {
	public static readonly DifficultySelectionScreen PLACE = new DifficultySelectionScreen();
	protected DifficultySelectionScreen() : base("difficulty_selection") {}
}
