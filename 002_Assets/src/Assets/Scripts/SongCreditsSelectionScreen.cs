/// <summary>
/// Single shared Place instance identifying the song credits selection screen.
/// </summary>
public class SongCreditsSelectionScreen : Place {
    public static readonly SongCreditsSelectionScreen PLACE = new SongCreditsSelectionScreen();

    protected SongCreditsSelectionScreen() : base("song_credits_selection") { }
}
