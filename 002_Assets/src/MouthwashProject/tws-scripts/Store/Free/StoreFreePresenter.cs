/*
 * Free-songs subview of the store. Bind subscribes to download errors on the global
 * NotificationBus and to sample load failures, and each of these opens its own modal alert. Unbind
 * removes both handlers and closes all three alerts. Once the model is presented, the
 * no-free-songs alert opens if StoreFreeListPresenter shows no items. Sort requests go to that
 * same list presenter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class StoreFreePresenter : StoreSubviewPresenter<StoreModel,StoreFreeView, SongModel,FreeSongCellView,FreeSongCellPresenter> {
	
	/// <summary>
	/// StorePresenter compares this Id with the active subview's Id and does not rebuild the
	/// subview when the free view is already showing.
	/// </summary>
	public static string ID = "store_free";
	
	#region implemented abstract members of LLPresenter
	public override string Id {
		get {
			return ID;
		}
	}
	#endregion
	
	public FreeDownloadFailedAlertPresenter m_freeDownloadFailedAlertPresenter;
	public PlayTasteFailedAlertPresenter m_playTasteAlertFailedPresenter;
	public TWSErrorAlertPopupPresenter m_noFreeSongsAlertPresenter;

	public override StoreModel Model {
		get {
			return ServiceLocator.Get.GetService<StoreModel>();
		}
	}
	
	protected override void SubviewGoWithModel() {
		StoreFreeListPresenter presenter = m_view.ListView.Presenter as StoreFreeListPresenter;
		
		// Show no free songs alert if there are no songs to display in list
		if (presenter.NumItemsPresented <= 0) {
			// NumItemsPresented of zero or less means Model.FreeSongsNotOwned gave the list
			// nothing to show.
			OpenNoFreeSongsAlert();
		}
	}
	
	#region implemented abstract members of MBPresenter
	protected override void SubviewBind() {
		NotificationBus.Get.RegisterListener<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, OnSongDownloadError);
		// LoadFailed is a C# event on the SongSamplePlayerModel service; the matching -= in
		// SubviewUnbind keeps a detached subview from still receiving it.
		ServiceLocator.Get.GetService<SongSamplePlayerModel>().LoadFailed += OnPlaySampleFailed;
	}

	protected override void SubviewUnbind() {
		base.SubviewUnbind();
		
		NotificationBus.Get.RemoveListener<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, OnSongDownloadError);
		ServiceLocator.Get.GetService<SongSamplePlayerModel>().LoadFailed -= OnPlaySampleFailed;
		// Closing every alert here means that switching tabs, which unbinds this subview, leaves
		// none of its popups open.
		m_freeDownloadFailedAlertPresenter.Close();
		m_playTasteAlertFailedPresenter.Close();
		m_noFreeSongsAlertPresenter.Close();
	}
	#endregion
	
	protected override List<SongModel> ItemModelList {
		get {
			return Model.FreeSongsNotOwned;
		}
	}

	private void OnSortByPopularity( IUIObject o ) {
		SortBy(SortSongs.BY_POPULARITY);
	}
	
	private void OnSortBySong( IUIObject o ) {
		SortBy(SortSongs.BY_SONG_TITLE);
	}
	
	private void OnSortByArtist( IUIObject o ) {
		SortBy(SortSongs.BY_ARTIST);
	}
	
	/// <summary>
	/// The list presenter does the sorting; its own default order is by song title.
	/// </summary>
	private void SortBy(IComparer<SongModel> sort) {
		StoreFreeListPresenter presenter = m_view.ListView.Presenter as StoreFreeListPresenter;
		presenter.SortList(sort);
	}
	
	private void OpenNoFreeSongsAlert() {
		m_noFreeSongsAlertPresenter.Open();
	}
	
	private void OnSongDownloadError(Notification n) {
		// The as cast gives null when the body is not a SongDownloadError, and that null is passed
		// on to Open as it is.
		SongDownloadError error = n.Body as SongDownloadError;
		
		m_freeDownloadFailedAlertPresenter.Open(error);
	}
	
	private void OnPlaySampleFailed(object sender, EventArgs args) {
		m_playTasteAlertFailedPresenter.Open();
	}

}
