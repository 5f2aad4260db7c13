/*
 * Free-store song cells: a factory type for FreeSongCellView and a presenter that points the
 * sample play and download control presenters at the cell's song. Go fills in the title and artist
 * and starts the child presenters and the thumbnail. While the cell is bound, the presenter also
 * listens for download status changes on that song. Unbind undoes each step and then deletes the
 * view.
 */
using UnityEngine;

public class FreeSongCellFactory : GenericCellViewFactory<FreeSongCellView> {}

public class FreeSongCellPresenter : MBGenericViewComponentPresenter<SongModel,FreeSongCellView> {
	
	/// <summary>
	/// This presenter is not reset or bound in Bind; it is started in Go through GoWith and unbound
	/// in Unbind.
	/// </summary>
	public SongThumbnailPresenter m_songThumbnailPresenter;
	
	public override void Bind() {
		// Each child presenter is reset before it receives this cell's song, so no state from a
		// previous model is left when Bind runs.
		SamplePlayControlsPresenter playControls = m_view.SamplePlayControlsView.Presenter as SamplePlayControlsPresenter;
		playControls.Reset();
		playControls.Model = this.Model;
		playControls.Bind();
		
		DownloadControlsPresenter downloadControls = m_view.DownloadControlsView.Presenter as DownloadControlsPresenter;
		downloadControls.Reset();
		downloadControls.Model = this.Model;
		downloadControls.Bind();
		
		// catch state changes while on screen
		Model.NotificationManager.RegisterListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, OnSongDownloadStatus);
	}

	public override void Unbind() {
		m_view.SamplePlayControlsView.Presenter.Unbind();
		m_view.DownloadControlsView.Presenter.Unbind();

		// Must pass the same handler as Bind; otherwise the song's notification manager keeps a
		// reference to this presenter after the cell is gone.
		Model.NotificationManager.RemoveListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, OnSongDownloadStatus);

		m_songThumbnailPresenter.Unbind();
		
		// Deleted last, once every child presenter and listener has been detached from the view.
		m_view.Delete();
	}
	
	private void OnClick(IUIObject obj) {
		
	}
	
	private void OnSongDownloadStatus(Notification n) {
		if (Model.IsOwned && Model.DownloadState == DownloadState.DOWNLOADED) {
			Debug.LogWarning("A free song has downloaded...confirm that this triggers a screen update...");
		}
	}

	public override void Go() {
		SongModel songModel = Model;
		
		m_view.TitleLabel.Text = songModel.Title;
		m_view.ArtistLabel.Text = songModel.Artist;
		
		m_view.SamplePlayControlsView.Presenter.Go();
		m_view.DownloadControlsView.Presenter.Go();
		
		m_songThumbnailPresenter.GoWith(songModel); // go AFTER control view has reset it's model
	}
}
