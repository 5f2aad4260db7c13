// The panels of ScreenMenuManager, by name.
public enum ScreenPanelId
{
    SONG_STORE = ScreenMenuManager.PANEL_STORE
}
