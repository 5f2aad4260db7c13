/*
 * Runs the song selection screen: it binds the inner SongSelectionListPresenter and starts it with
 * a SongSelectionModel. That model is found on, or added to, the same GameObject. Two alerts react
 * to notifications: one for a selected song that is not fully downloaded, and one for a download
 * error. Binding and unbinding add and remove these listeners in pairs.
 */
using UnityEngine;

/// <summary>
/// Displays a list of songs the user can select to play.
/// </summary>
public class DLSongSelectionPresenter : SongMgmtScreenPresenter<SongSelectionModel, DLSongSelectionView> 
{
	#region Inspector
	public TWSErrorAlertPopupPresenter m_songNotFullyDownloadedAlertPresenter;
    public LibraryDownloadFailedAlertPresenter m_libraryDownloadFailedAlertPresenter;
	#endregion
	
	#region Private Members
	private SongSelectionListPresenter m_listPresenter;
	private SongSelectionModel m_songSelectionModel;
	#endregion
	
	#region Base Presenter Impl
	public override Place Place
	{
		get { return SongSelectionScreen.PLACE; }
	}
	
	/// <summary>
	/// Lazily finds the SongSelectionModel on this GameObject, adds one if none exists, and caches
	/// it, so every call returns the same component.
	/// </summary>
	public override SongSelectionModel Model
	{
		get 
		{ 
			if( m_songSelectionModel == null )
			{
				m_songSelectionModel = GetComponent<SongSelectionModel>();
			}
			if( m_songSelectionModel == null )
			{
				m_songSelectionModel = gameObject.AddComponent<SongSelectionModel>();
			}
			return m_songSelectionModel;
		}
	}
	
	protected override int ScreenPanelIndex
	{
		get { return (int)ScreenPanelId.SONG_SELECTION; }
	}
	
	protected override bool DisplaysLogo
    {
        get { return false; }
    }

    protected override bool DisplayTopBannerAd
    {
        get { return true; }
    }
	
	protected override void ScreenBind()
	{
		// The list presenter is taken from the view at bind time; ScreenGoLoaded depends on this
		// having run first.
		m_listPresenter = m_view.SongSelectionListView.Presenter as SongSelectionListPresenter;
		NotificationBus.Get.RegisterListener<SongSelectionNotifications>( SongSelectionNotifications.SONG_NOT_FULLY_DOWNLOADED, OnSelectedSongNotFullyDownloaded );
        NotificationBus.Get.RegisterListener<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, OnSongDownloadError);
	}
	
	protected override void ScreenUnbind()
	{
		// The null check lets unbind run safely even when bind never set the presenter.
		if( m_listPresenter != null )
		{
			m_listPresenter.Unbind();
			m_listPresenter = null;
		}
		NotificationBus.Get.RemoveListener<SongSelectionNotifications>( SongSelectionNotifications.SONG_NOT_FULLY_DOWNLOADED, OnSelectedSongNotFullyDownloaded );
        NotificationBus.Get.RemoveListener<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, OnSongDownloadError);
		// Only the not-fully-downloaded alert is closed on unbind; the download-failure alert is
		// not.
		m_songNotFullyDownloadedAlertPresenter.Close();
	}
	
	protected override void ScreenGoLoaded()
	{
		// The list presenter starts with the lazily created selection model.
		m_listPresenter.GoWith( Model );
	}
	#endregion
	
	#region Event Handling
	private void OnSelectedSongNotFullyDownloaded( Notification n )
	{
		m_songNotFullyDownloadedAlertPresenter.Open();
	}
    private void OnSongDownloadError( Notification n )
    {
        SongDownloadError error = n.Body as SongDownloadError;
        // The SongDownloadError body is passed straight to the alert.
        m_libraryDownloadFailedAlertPresenter.Open( error );
    }
	#endregion
}
