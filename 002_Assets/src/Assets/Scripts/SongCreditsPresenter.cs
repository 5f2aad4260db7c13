/*
 * Shows the credits of the song held by the SongCreditsModel service. On load it shows the overlay
 * tinted white at 0.8 alpha and writes a header of artist and title. It wraps the credits label at
 * half the screen width, for example 7.5 units when ScreenModel reports 15. Binding has nothing to
 * wire.
 */
using UnityEngine;

public class SongCreditsPresenter : SongMgmtScreenPresenter<SongCreditsModel, SongCreditsView> {
    public ScreenModel m_screenModel;

    public override Place Place { get { return SongCreditsScreen.PLACE; } }
    public override SongCreditsModel Model { get { return ServiceLocator.Get.GetService<SongCreditsModel>(); } }

    protected override bool DisplaysLogo { get { return false; } }
    protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_SONG_CREDITS; } }

    protected override void ScreenGoLoaded() {
        SongModel song = Model.Song;

        m_view.BlackOverlay.Hide(false);
        m_view.BlackOverlay.SetColor(new Color(1,1,1,0.8f));

        m_view.HeaderLabel.Text = "Credits - " + song.Artist + " - " + song.Title;
        m_view.CreditsLabel.maxWidth = m_screenModel.ScreenWidth * 0.5f;
        m_view.CreditsLabel.Text = song.Credits; 
    }

    protected override void ScreenBind() {}
    protected override void ScreenUnbind() {}
}
