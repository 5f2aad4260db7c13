/// <summary>
/// Single shared Place instance identifying the song credits screen.
/// </summary>
public class SongCreditsScreen : Place {
    public static readonly SongCreditsScreen PLACE = new SongCreditsScreen();

    protected SongCreditsScreen() : base("song_credits") { }
}
