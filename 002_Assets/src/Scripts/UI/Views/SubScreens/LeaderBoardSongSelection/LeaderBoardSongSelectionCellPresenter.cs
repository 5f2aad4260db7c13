/// <summary>
/// Shows one song's title, artist and thumbnail in a leaderboard list cell. A click stores the song
/// in the shared ViewChartsModel and then goes to the charts screen. Bind must run before Go so the
/// thumbnail presenter has its model when Go calls it.
/// </summary>
public class LeaderBoardSongSelectionCellPresenter : MBGenericViewComponentPresenter<
    SongModel, LeaderBoardSongSelectionCellView>
{
    public SongThumbnailPresenter m_thumbnailPresenter;

    public override void Bind()
    {
        m_view.Button.SetValueChangedDelegate(OnClick);

        m_thumbnailPresenter.Reset();
        m_thumbnailPresenter.Model = Model;
        m_thumbnailPresenter.Bind();
    }

    public override void Unbind()
    {
        m_thumbnailPresenter.Unbind();
        m_view.Button.SetValueChangedDelegate(null);
        m_view.Delete();
    }

    public override void Go()
    {
        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        SongModel song = Model;
        m_view.TitleLabel.Text = song.Title;
        m_view.ArtistNameLabel.Text = song.Artist;
        m_thumbnailPresenter.Go();
    }

    protected virtual void OnClick(IUIObject obj)
    {
        // The song is set first so it is already in place when GoToPlace runs.
        ServiceLocator.Get.GetService<ViewChartsModel>().Song = Model;
        ServiceLocator.Get.GetService<AppController>().GoToPlace(ViewChartsScreen.PLACE);
    }
}
