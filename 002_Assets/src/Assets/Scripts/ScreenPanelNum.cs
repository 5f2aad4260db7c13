/// <summary>
/// The ScreenMenuManager panel indexes of the LL screens that name their panel.
/// </summary>
public enum ScreenPanelNum
{
    SONG_RESULTS = ScreenMenuManager.PANEL_SONG_RESULTS
}
