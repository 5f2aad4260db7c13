/*
 * Shows the store's library subview, whose items are the StoreLibrarySongs list that the service
 * locator's StoreModel holds. Binding reloads that model and subscribes to two song notifications:
 * delete requests and download errors. Each handler passes the notification body to one of two
 * alert presenters set in the inspector. Unbinding removes both listeners and closes both alerts,
 * so a bind should be matched by an unbind before the subview is shown again.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * Displays the player's "library", i.e. all the songs they currently have downloaded.
 */
public class DLLibraryStorePresenter : 
	StoreSubviewPresenter< StoreModel, DLLibraryStoreView, SongModel, LibrarySongCellView, LibrarySongCellPresenter >
{
	#region Inspector Dependencies
    /// <summary>
    /// Opened with the SongDownloadError carried by a DOWNLOAD_ERROR notification.
    /// </summary>
    public LibraryDownloadFailedAlertPresenter m_libraryDownloadFailedAlertPresenter;
	/// <summary>
	/// Opened with the SongModel carried by a DELETE_SONG_REQUEST notification.
	/// </summary>
	public DeleteConfirmationAlertPresenter m_deleteConfirmationAlertPresenter;
	#endregion
	
	#region StoreSubviewPresenter Impl
	public static string ID = "store_library";
	public override string Id 
	{ 
		get{ return ID; } 
	}
	
	public override StoreModel Model
	{
		get { return ServiceLocator.Get.GetService<StoreModel>(); }
	}
	
	protected override void SubviewGo()
	{}
	
	protected override void SubviewGoWithModel()
	{}
	
	protected override void SubviewBind()
	{
		// The model is reloaded on every bind, before the listeners are added.
		Model.Reload();
		NotificationBus.Get.RegisterListener< SongNotifications >( SongNotifications.DELETE_SONG_REQUEST, OnDeleteSongRequest );
        NotificationBus.Get.RegisterListener< SongNotifications >(SongNotifications.DOWNLOAD_ERROR, OnSongDownloadError);
	}
	
	protected override void SubviewUnbind()
	{
        base.SubviewUnbind();
        
		NotificationBus.Get.RemoveListener< SongNotifications >( SongNotifications.DELETE_SONG_REQUEST, OnDeleteSongRequest );
        NotificationBus.Get.RemoveListener< SongNotifications >(SongNotifications.DOWNLOAD_ERROR, OnSongDownloadError);
		
		// Closing both alerts here keeps an open confirmation or failure alert from outliving the
		// subview.
		m_deleteConfirmationAlertPresenter.Close();
        m_libraryDownloadFailedAlertPresenter.Close();
	}
	
	protected override List< SongModel > ItemModelList
	{
		get 
		{ 
			// Logs the song count each time the list is read.
			Debug.Log("[" + Time.time + "] - " + GetType() + "::ItemModelList.  Songs found - " + 
				ServiceLocator.Get.GetService<StoreModel>().StoreLibrarySongs.Count);
			
			return ServiceLocator.Get.GetService<StoreModel>().StoreLibrarySongs;
		}
	}
	#endregion
	
	#region Event Handling
	private void OnSongDownloadError( Notification n )
    {
        SongDownloadError error = n.Body as SongDownloadError;
        m_libraryDownloadFailedAlertPresenter.Open( error );
    }
	
	private void OnDeleteSongRequest( Notification n )
	{
		SongModel model = n.Body as SongModel;
		// A body that is not a SongModel is ignored, so no confirmation opens.
		if( model != null )
		{
			m_deleteConfirmationAlertPresenter.Open( model );
		}
	}
	#endregion
}
