/// <summary>
/// Gameplay notification codes: song complete is 0 and prepare ads is 1.
/// </summary>
public enum GamePlayNotifications
{
    SONG_COMPLETE = 0,
    SONG_PREPARE_ADS = 1,
}
