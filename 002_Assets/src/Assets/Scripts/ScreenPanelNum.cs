public enum ScreenPanelNum
{
    SONG_RESULTS = ScreenMenuManager.PANEL_SONG_RESULTS
}
