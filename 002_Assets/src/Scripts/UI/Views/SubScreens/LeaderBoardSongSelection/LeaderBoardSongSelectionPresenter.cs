/*
 * Runs the leaderboard song selection screen. On bind it grabs the list presenter, and during
 * setup it shows or hides the header according to an editor override. After loading it hands the
 * model to the list. Model always returns the shared service instance rather than a stored one.
 */
using UnityEngine;

public class LeaderBoardSongSelectionPresenter : SongMgmtScreenPresenter<
    LeaderBoardSongSelectionModel, LeaderBoardSongSelectionView>
{
    public EditorBoolOverride m_overrideDisplaysTitle;

    private LeaderBoardSongSelectionListPresenter m_listPresenter = null;

    public override Place Place { get { return LeaderBoardSongSelectionScreen.PLACE; } }
    public override LeaderBoardSongSelectionModel Model { get { return ServiceLocator.Get.GetService<LeaderBoardSongSelectionModel>(); } }
    protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_LEADER_BOARD_SONG_SELECTION; } }

    protected override void ScreenBind()
    {
        // Cast with as, so a list view carrying a presenter of another type leaves this null.
        m_listPresenter = m_view.LeaderBoardSongSelectionListView.Presenter as LeaderBoardSongSelectionListPresenter;
    }

    protected override void ScreenUnbind()
    {
        if (m_listPresenter != null)
        {
            m_listPresenter.Unbind();
            m_listPresenter = null;
        }
    }

    static private string LS_TITLE = "HSDTitle";
    protected override void ScreenGoSetup()
    {
        // The header shows unless the editor override says otherwise; true is the fallback.
        if (GetEffective(m_overrideDisplaysTitle, true))
        {
            View.HeaderLabel.Text = LStr.Get(LS_TITLE);
            View.HeaderLabel.Hide(false);
        }
        else
        {
            View.HeaderLabel.Hide(true);
        }
    }

    protected override void ScreenGoLoaded()
    {
        m_listPresenter.GoWith(Model);
    }

    protected override bool DisplaysLogo { get { return false; } }
}
