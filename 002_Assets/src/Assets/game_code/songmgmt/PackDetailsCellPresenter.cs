/*
 * Presents one song inside a pack-details cell. Bind resets the cell's sample-play presenter,
 * gives it this song and binds it. Go fills the title and artist, sends the song to the album
 * thumbnail presenter and starts the sample preview. Unbind releases both child presenters, so
 * Bind must come before Go on each reuse.
 */
using UnityEngine;

public class PackDetailsCellPresenter : MBGenericViewPlacementPresenter<SongModel, PackDetailsCellView,PackDetailsCellPlacement>
{

    public override void Bind()
    {
        // The sample presenter is reset before it gets the new model, so no state from the
        // previous song carries over.
        Presenter p = m_view.SamplePlayControlsView.Presenter;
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
        var model = ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById(Model.Id);
        if (model != null)
        {
            ServiceLocator.Get.GetService<GamePlayModel>().PrepareToPlay(model);
        }
    }

    public override void Go()
    {
        SongModel songModel = Model;
        
        // A null title or artist leaves the label's earlier text unchanged rather than clearing
        // it.
        if (songModel.Title != null)
        {
            m_view.TitleLabel.Text = songModel.Title;
        }
        if (songModel.Artist != null)
        {
            m_view.ArtistLabel.Text = songModel.Artist;
        }

        SongThumbnailPresenter albumPresenter = m_view.AlbumThumbail.Presenter as SongThumbnailPresenter;
        albumPresenter.GoWith(songModel);

        //go preview
      
        m_view.SamplePlayControlsView.Presenter.Go();
    }

}
