/// <summary>
/// The ScreenMenuManager panel indexes of the DL screens that name their panel.
/// </summary>
public enum ScreenPanelId
{
    SONG_SELECTION = ScreenMenuManager.PANEL_SONG_SELECTION,
    SONG_STORE = ScreenMenuManager.PANEL_STORE,
    TRANSFER_ACCOUNT_IMPORT = ScreenMenuManager.PANEL_TRANSFER_ACCOUNT_IMPORT
}
