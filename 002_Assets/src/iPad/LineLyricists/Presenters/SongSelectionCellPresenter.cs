/*
 * Presents one song cell in the selection list. Bind registers for download status updates on the
 * song's notification manager, wires the cell button, and hands the song to the thumbnail and
 * download-controls presenters. Unbind removes these and deletes the view. Go, each
 * download-complete update and each click may swap the model for the library's copy of the same
 * song, moving the listener onto that copy. The cell then shows either the star total, for a
 * downloaded library song, or the download controls. A click plays a downloaded library song or
 * dispatches a not-fully-downloaded notification.
 */
using UnityEngine;



public class SongSelectionCellPresenter : MBGenericViewComponentPresenter<SongModel, SongSelectionCellView>
{
	public SongThumbnailPresenter m_thumbnailPresenter;
	/// <summary>
	/// When true, the star sprite and count stay hidden in both display branches.
	/// </summary>
	public bool m_hideStars;

	public override void Bind()
	{
		BindSongModel();
		
		m_view.Button.SetValueChangedDelegate(this.OnClick);
		
		m_thumbnailPresenter.Reset();
		m_thumbnailPresenter.Model = Model;
		m_thumbnailPresenter.Bind();
		
		DownloadControlsPresenter downloadPresenter = m_view.DownloadControlsView.Presenter as DownloadControlsPresenter;
		downloadPresenter.Reset();
		downloadPresenter.Model = Model;
	}

	public override void Unbind()
	{
		UnbindSongModel();
		
		m_view.DownloadControlsView.Presenter.Unbind();
		m_thumbnailPresenter.Unbind();
		m_view.Button.SetValueChangedDelegate(null);
		m_view.Delete();
	}
	
	public override void Go()
	{
		UpdateDisplay();
	}
	
	

	private void OnSongDownloadStatus(Notification n)
	{
		// Only a change to the downloaded state changes the display. Other status updates are
		// ignored here.
		if (Model.DownloadState == DownloadState.DOWNLOADED)
		{
			UsePlayableSong();
			DisplayStarsOrDownloadControls();
		}
	}
	
	/// <summary>
	/// Swaps only when the library has a song with this id and it is a different object. The
	/// listener is moved so that updates now come from the library copy.
	/// </summary>
	private void UsePlayableSong()
	{
		LibrarySongModel songLibrarySong = ServiceLocator.Get.GetService<SongLibraryModel>().GetSongById(Model.Id);
		if (songLibrarySong != null &&
			Model != songLibrarySong)
		{
			UnbindSongModel();
			Model = songLibrarySong;
			BindSongModel();
		}
	}
	
	private void UnbindSongModel()
	{
		Model.NotificationManager.RemoveListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, OnSongDownloadStatus);
	}
	
	private void BindSongModel()
	{
		Model.NotificationManager.RegisterListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, OnSongDownloadStatus);
	}
	
	
	private void UpdateDisplay()
	{
		SongModel song = Model;
		
		m_view.TitleLabel.Text = song.Title;
		
		string albumAndTime = song.Artist;
		if (song is LibrarySongModel)
		{
			// The length is floored to whole seconds, so 187.6 becomes 187 and is shown as
			// "03:07".
			albumAndTime = albumAndTime + " - " + ToLengthStr(Mathf.FloorToInt((song as LibrarySongModel).Length));
		}
		m_view.AlbumAndTimeLabel.Text = albumAndTime;
		
		m_thumbnailPresenter.Go();
		
		UsePlayableSong();
		DisplayStarsOrDownloadControls();
	}
	
	
	private void DisplayStarsOrDownloadControls()
	{
		SongModel song = Model;
		DownloadControlsPresenter downloadPresenter = m_view.DownloadControlsView.Presenter as DownloadControlsPresenter;
				
		// Stars need both the downloaded state and a library song. Any other combination shows the
		// download controls.
		if (song.DownloadState == DownloadState.DOWNLOADED && song is LibrarySongModel)
		{
			LibrarySongModel libSong = song as LibrarySongModel;

			if (!m_hideStars)
			{
				m_view.StarsOf25.Hide(false);
				m_view.StarsQtyLabel.Hide(false);
				m_view.StarsQtyLabel.Text = libSong.TotalStars.ToString();
			}
			
			// For a downloaded song the download controls are disabled, unbound and hidden.
			downloadPresenter.Disable(true);	
			downloadPresenter.Unbind();
			downloadPresenter.Hide();
		}
		else
		{
			if (!m_hideStars)
			{
				m_view.StarsOf25.Hide(true);
				m_view.StarsQtyLabel.Hide(true);
			}
			downloadPresenter.Disable(false);
			downloadPresenter.Bind();
			downloadPresenter.Go();
		}
		
		// Runs after either branch so hidden stars stay hidden regardless of download state.
		if (m_hideStars)
		{
			m_view.StarsOf25.Hide(true);
			m_view.StarsQtyLabel.Hide(true);
		}
	}
	
	private void OnClick(IUIObject obj)
	{
		// The swap happens before the check, so a song that has finished downloading is played as
		// its library model.
		UsePlayableSong();
		LibrarySongModel librarySongModel = Model as LibrarySongModel;
		if (librarySongModel != null && Model.DownloadState == DownloadState.DOWNLOADED)
		{
			ServiceLocator.Get.GetService<GamePlayModel>().PrepareToPlay(librarySongModel);
		}
		else
		{
			NotificationBus.Get.Dispatch<SongSelectionNotifications>(SongSelectionNotifications.SONG_NOT_FULLY_DOWNLOADED, Model);
		}
	}
	
	/// <summary>
	/// Splits seconds into minutes and seconds, so 605 becomes 10 and 5 and is shown as "10:05".
	/// </summary>
	private string ToLengthStr(int secs)
	{
		int mins = Mathf.FloorToInt(secs / 60);
		int newSecs = secs % 60;
		return S2D(mins) + ":" + S2D(newSecs);
	}
	
	/// <summary>
	/// Pads values below 10 with a leading zero, so 7 becomes "07" and 42 stays "42".
	/// </summary>
	private string S2D(int i)
	{
		if (i < 10)
		{
			return "0" + i;
		}
		else
		{
			return i.ToString();
		}
	}
}
