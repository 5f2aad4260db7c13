/*
 * Library store cells: a factory type and a presenter whose Bind points the download control and
 * thumbnail presenters at the cell's song and hooks up the cell button. Go fills the labels and
 * starts both child presenters, and Unbind detaches everything before it deletes the view.
 * Clicking a song starts play only when the song is downloaded.
 */
using UnityEngine;

public class LibrarySongCellFactory : GenericCellViewFactory<LibrarySongCellView> {}

public class LibrarySongCellPresenter : MBGenericViewComponentPresenter<SongModel,LibrarySongCellView> {
	
	public SongThumbnailPresenter m_songThumbnialPresenter;
	
	public override void Bind() {
		DownloadControlsPresenter downloadControls = m_view.DownloadControlsView.Presenter as DownloadControlsPresenter;
		downloadControls.Reset();
		downloadControls.Model = this.Model;
		downloadControls.Bind();

		m_songThumbnialPresenter.Reset();
		m_songThumbnialPresenter.Model = this.Model;
		m_songThumbnialPresenter.Bind();

		m_view.Button.SetValueChangedDelegate(OnSongCellClick);
	}
	
	public override void Go() {
		SongModel songModel = Model;
		
		m_view.TitleLabel.Text = songModel.Title;
		m_view.ArtistLabel.Text = songModel.Artist;
		
		m_view.DownloadControlsView.Presenter.Go();
		
		m_songThumbnialPresenter.Go();
	}
	
	public override void Unbind() {
		// Clearing the delegate stops clicks from reaching OnSongCellClick once the cell is
		// unbound.
		m_view.Button.SetValueChangedDelegate(null);
		
		m_songThumbnialPresenter.Unbind();
		m_view.DownloadControlsView.Presenter.Unbind();

		m_view.Delete();
	}

	private void OnSongCellClick(IUIObject obj) {
		if (Model.DownloadState == DownloadState.DOWNLOADED) {
			SongLibraryModel libModel = ServiceLocator.Get.GetService<SongLibraryModel>();
			// The SongModel is matched to its library entry by Id; if there is no entry, the click
			// does nothing.
			LibrarySongModel song = libModel.GetSongById(Model.Id);
			if (song != null) {
				GamePlayModel gameModel = ServiceLocator.Get.GetService<GamePlayModel>();
				gameModel.PrepareToPlay(song);
			}
		}
	}
}
