/*
 * Builds the song selection list from the library's playable, verifying, queued and downloading
 * songs, sorted by download status and then title. After the base builds the song cells, it adds a
 * visit-store cell that opens the paid store view with no filter. When ads are loaded and an ad
 * factory exists, it also requests an ad cell, which is inserted at m_adCellPos only once its
 * image has loaded. ClearItems and CreateList both clear these extra cells first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SongSelectionListPresenter : ListPresenter<SongSelectionModel, SongSelectionListView, SongModel, SongSelectionCellView, SongSelectionCellPresenter>
{
	public bool m_visitStoreCellFirst;
	public int m_adCellPos;

	protected override List<SongModel> ItemModelList
	{
		get { return Model.SongLibraryModel.PlayableVerifyingQueuedAndDownloadingSongs; }
	}
	
	
	
	protected override IComparer<SongModel> DefaultSort
	{
		get { return SortSongs.BY_SONG_DOWNLOAD_STATUS_AND_TITLE; }
	}
	
	private void OnVisitStoreClick(IUIObject o)
	{
		ServiceLocator.Get.GetService<StoreModel>().ActiveFilter = string.Empty;
		ServiceLocator.Get.GetService<StoreModel>().ActiveSubview = StoreSubViewType.PAID;
		ServiceLocator.Get.GetService<AppController>().GoToPlace(StoreScreen.PLACE);
	}
	
	protected override void CreateList(List<SongModel> items) 
	{
		base.CreateList(items);
		// Clearing before creating keeps repeated CreateList calls from piling up visit-store
		// cells.
		ClearVisitSongStoreCell();
		m_visitStoreCell = (UIListButton)m_view.ScrollList.CreateItem(m_view.VisitSongStoreCellPrefab.gameObject);
		m_visitStoreCell.SetValueChangedDelegate(OnVisitStoreClick);
		ClearAdCell();
		if (Model.AdModel.NumAdsLoaded > 0)
		{
			TWFullCellAdCellFactory adCellFactory = m_view.FullCellAdCellFactory;
			if (adCellFactory != null)
			{
				m_adCell = adCellFactory.GetInstance();
				m_adCell.AdCellPresenter.AdImageLoaded += OnAdImageLoaded;
				m_adCell.AdCellPresenter.GoWith(Model.AdModel);
			}
		}
	}
	
	private void OnAdImageLoaded(object sender, EventArgs args)
	{
		if (m_adCell != null)
		{
			// Unsubscribing here means a later image-loaded event cannot insert the ad cell a
			// second time.
			m_adCell.AdCellPresenter.AdImageLoaded -= OnAdImageLoaded;
			IUIListObject newItem = (IUIListObject)m_adCell.CellViewBkg.GetComponent(typeof(IUIListObject));
			m_view.ScrollList.InsertItem(newItem, m_adCellPos);
			m_adCell.CellViewBkg.Button.Reclip();
		}
	}
	
	public override void ClearItems()
	{
		base.ClearItems();
		ClearVisitSongStoreCell();
		ClearAdCell();
	}
	
	private void ClearVisitSongStoreCell()
	{
		if (m_visitStoreCell != null)
		{
			UnityEngine.Object.Destroy(m_visitStoreCell.gameObject);
			m_visitStoreCell = null;
		}
	}
	
	private void ClearAdCell()
	{
		if (m_adCell != null)
		{
			// Unsubscribing before dropping the reference means a late image load does not insert
			// a cell that was cleared.
			m_adCell.AdCellPresenter.AdImageLoaded -= OnAdImageLoaded;
			m_adCell.Presenter.Unbind();
			m_adCell = null;
		}
	}
	
	protected override int NextAddItemPosition
	{
		// Adds 1 to the base position when the visit-store cell comes first, otherwise subtracts
		// 1, so a base of 5 gives 6 or 4.
		get { return base.NextAddItemPosition + (m_visitStoreCellFirst ? 1 : -1); }
	}
	
	private TWFullCellAdCellView m_adCell;
	private UIListButton m_visitStoreCell;
}
