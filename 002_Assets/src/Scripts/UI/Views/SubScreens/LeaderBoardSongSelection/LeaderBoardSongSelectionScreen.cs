/// <summary>
/// Navigation place for the leaderboard song selection screen, keyed by its name string and exposed
/// through the static PLACE instance.
/// </summary>
public class LeaderBoardSongSelectionScreen : Place {
    protected LeaderBoardSongSelectionScreen()
        : base("leader_board_song_selection")
    {
    }
    
    public static readonly LeaderBoardSongSelectionScreen PLACE = new LeaderBoardSongSelectionScreen();
}
