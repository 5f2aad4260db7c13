/// <summary>
/// Song selection notification code for a song that is not fully downloaded.
/// </summary>
public enum SongSelectionNotifications
{
    SONG_NOT_FULLY_DOWNLOADED = 0,
}
