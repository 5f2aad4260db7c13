/// <summary>
/// Declares two screen places, each a single shared static instance built through a protected
/// constructor with its own identifier string.
/// </summary>
public class SongSelectionScreen : Place
{
	public static readonly SongSelectionScreen PLACE = new SongSelectionScreen();
	protected SongSelectionScreen() : base("song_selection") {}
}

public class SongResultsScreen : Place
{
	public static readonly SongResultsScreen PLACE = new SongResultsScreen();
	protected SongResultsScreen() : base("song_results") {}
}
