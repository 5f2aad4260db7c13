/*
 * Presenter for the credits selection screen. ScreenBind takes the list presenter from the view's
 * list, and ScreenGoLoaded feeds it the song library, so binding must come before loading. Unbind
 * releases the list presenter and clears the reference, and skips this when none was set.
 */
using UnityEngine;

public class SongCreditsSelectionPresenter : SongMgmtScreenPresenter<SongLibraryModel, SongCreditsSelectionView> {
    private SongCreditsSelectionListPresenter m_listPresenter;

    public override Place Place { get { return SongCreditsSelectionScreen.PLACE; } }
    public override SongLibraryModel Model { get { return ServiceLocator.Get.GetService<SongLibraryModel>(); } }

    protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_SONG_CREDITS_SELECTION; } }

    protected override void ScreenBind() {
        m_listPresenter = m_view.ListView.Presenter as SongCreditsSelectionListPresenter;
    }

    protected override void ScreenGoLoaded() {
        m_listPresenter.GoWith(Model);
    }

    protected override void ScreenUnbind() {
        if (m_listPresenter != null) {
            m_listPresenter.Unbind();
            m_listPresenter = null;
        }
    }
}
