/*
 * Presents one song row in the pack details list. Go fills the title and artist labels, hands the
 * song to the thumbnail presenter and starts the sample play controls. Bind and Unbind manage
 * those child presenters, and OnClick looks the song up in the library so it can be prepared for
 * play.
 */
using UnityEngine;

public class DLPackDetailsCellPresenter : MBGenericViewComponentPresenter<SongModel, DLPackDetailsCellView>
{
    public override void Bind() 
    {
        Presenter p = m_view.SamplePlayControlsView.Presenter;
        
        // The sample controls' presenter is reset before it receives this cell's song and is
        // bound, so it starts from a clean state with the new model.
        p.Reset();
        (p as SamplePlayControlsPresenter).Model = Model;
        p.Bind();
    }

    public override void Unbind() 
    {
        m_view.SamplePlayControlsView.Presenter.Unbind();
        m_view.AlbumThumbail.Presenter.Unbind();
    }

    private void OnClick(IUIObject obj)
    {
        // A song whose id is not found in the library is ignored.
        LibrarySongModel lsm = ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById(Model.Id);
        if (lsm != null)
        {
            ServiceLocator.Get.GetService<GamePlayModel>().PrepareToPlay(lsm);
        }
    }

    public override void Go()
    {
        SongModel model = this.Model;
        // A null title or artist leaves the label's previous text in place.
        if (model.Title != null)
        {
          m_view.TitleLabel.Text = model.Title;
        }
    
        if (model.Artist != null)
        {
          m_view.ArtistLabel.Text = model.Artist;
        }
    
        SongThumbnailPresenter thumbnailPresenter = m_view.AlbumThumbail.Presenter as SongThumbnailPresenter;
        thumbnailPresenter.GoWith(model);
        
        m_view.SamplePlayControlsView.Presenter.Go();
        m_view.Button.controlIsEnabled = false;	// bubble tapping to OnClick
    }
}
