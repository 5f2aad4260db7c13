/*
 * Charts screen for one song. ScreenGoSetup fills the title, artist and localized labels.
 * ScreenGoLoaded starts the album thumbnail and each difficulty level presenter. ScreenUnbind
 * unbinds both.
 */
using UnityEngine;

public class ViewChartsPresenter : SongMgmtScreenPresenter<ViewChartsModel, DifficultySelectionView>
{
    public ViewChartsDifficultyLevelPresenter[] m_difficultyLevels;

    private static string LS_HIGH_SCORE = "HSDHighScoresLabel";
    private static string LS_STARS = "HSDStarsLabel";

    public override Place Place
    {
        get { return ViewChartsScreen.PLACE; }
    }

    public override ViewChartsModel Model
    {
        get { return ServiceLocator.Get.GetService<ViewChartsModel>(); }
    }

    protected override int ScreenPanelIndex
    {
        get { return ScreenMenuManager.PANEL_VIEW_CHARTS; }
    }

    protected override void ScreenBind()
    {
    }

    protected override void ScreenUnbind()
    {
        m_view.AlbumThumbnail.Presenter.Unbind();
        foreach ( Presenter p in m_difficultyLevels )
        {
            p.Unbind();
        }
    }

    protected override void ScreenGoSetup( )
    {
        SongModel song = Model.Song;
        m_view.TitleLabel.Text = song.Title;
        m_view.AlbumAndTimeLabel.Text = song.Artist;
        m_view.HighScoreLabel.Text = LStr.Get( LS_HIGH_SCORE );
        m_view.StarsLabel.Text = LStr.Get( LS_STARS );
        m_view.Bkg.Hide(false);
    }

    protected override void ScreenGoLoaded()
    {
        SongModel song = Model.Song;

        SongThumbnailPresenter stp = m_view.AlbumThumbnail.Presenter as SongThumbnailPresenter;
        stp.GoWith( song );

        // Presenter i gets song.GetDifficultyLevel(i), so the array order in m_difficultyLevels
        // decides which level each slot shows.
        for ( int i = 0; i < m_difficultyLevels.Length; i++ )
        {
            ViewChartsDifficultyLevelPresenter p = m_difficultyLevels[i];
            p.Reset();
            p.Model = song.GetDifficultyLevel(i);
            p.Bind();
            p.Go();
        }
    }

    /// <summary>
    /// Formats seconds as two-digit minutes and seconds; for example, 125 gives 2 minutes and 5
    /// seconds, which becomes "02:05".
    /// </summary>
    private string ToLengthStr( int secs )
    {
        int mins = Mathf.FloorToInt(secs / 60);
        int leftover = secs % 60;
        return S2D(mins) + ":" + S2D(leftover);
    }

    private string S2D( int i )
    {
        // Values below 10 get a leading zero.
        if ( i < 10 ){ return "0" + i; }
        return i.ToString();
    }
}
