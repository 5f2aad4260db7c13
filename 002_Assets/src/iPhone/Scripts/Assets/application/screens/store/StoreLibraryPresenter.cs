/*
 * Drives the store's library subview. It lists StoreModel's library songs through the shared
 * subview base, and while bound it listens on the notification bus for delete requests and
 * download errors. A delete request carrying a song opens a confirmation alert instead of deleting
 * at once, and a download error opens the failure alert with the notification body. Unbinding runs
 * the base hook, removes both listeners and closes both alerts, so neither stays open after the
 * subview goes away.
 */
using System.Collections.Generic;
using NorleRel;
using Prime31;

public class StoreLibraryPresenter 
	: StoreSubviewPresenter<StoreModel, StoreLibraryView, SongModel, LibrarySongCellView, LibrarySongCellPresenter>
{
    public LibraryDownloadFailedAlertPresenter m_libraryDownloadFailedAlertPresenter = null;
    public DeleteConfirmationAlertPresenter m_deleteConfirmationAlertPresenter = null;

    /// <summary>
    /// The new modifier hides an inherited ID member; Id returns this value, "store_library".
    /// </summary>
    public static new string ID = "store_library";
	public override string Id { get { return ID; } }
	
	override public StoreModel Model { get { return ServiceLocator.Get.GetService<StoreModel>(); } }

    // *******************************************
    // StoreSubviewPresenter overrides
    // *******************************************
    
    override protected void SubviewGoWithModel()
    {
    }

    override protected void SubviewBind()
    {
        // listen for user-requested actions
        NotificationBus.Get.RegisterListener<SongNotifications>(SongNotifications.DELETE_SONG_REQUEST, new NotificationTypeListener(OnDeleteSongRequest));
        NotificationBus.Get.RegisterListener<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, new NotificationTypeListener(OnSongDownloadError));
    }

    override protected void SubviewUnbind()
    {
        base.SubviewUnbind();

        NotificationBus.Get.RemoveListener<SongNotifications>(SongNotifications.DELETE_SONG_REQUEST, new NotificationTypeListener(OnDeleteSongRequest));
        NotificationBus.Get.RemoveListener<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, new NotificationTypeListener(OnSongDownloadError));

        m_deleteConfirmationAlertPresenter.Close();
        m_libraryDownloadFailedAlertPresenter.Close();
    }

	override protected List<SongModel> ItemModelList { get { return ServiceLocator.Get.GetService<StoreModel>().StoreLibrarySongs; } }

    // *******************************************
    // event notification handler
    // *******************************************

    private void OnSongDownloadError( Notification n )
    {
        // The body is cast with as, so a body of any other type reaches Open as null.
        m_libraryDownloadFailedAlertPresenter.Open(n.Body as SongDownloadError);
    }

    private void OnDeleteSongRequest( Notification n )
    {
        SongModel downloadedSong = n.Body as SongModel;
        // Bodies that are not a SongModel are ignored.
        if (downloadedSong != null)
        {	// user wants to delete this song, ask first by opening confirmation dialog
            m_deleteConfirmationAlertPresenter.Open( downloadedSong );
        }
    }
}
