using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Besides the song cells, this list holds one extra "more free songs" cell that it owns and
/// destroys itself.
/// </summary>
public class StoreFreeListPresenter : ListPresenter<StoreModel,StoreFreeListView,SongModel,FreeSongCellView,FreeSongCellPresenter> {

	private UIListButton m_moreFreeSongsCell;

	public override StoreModel Model {
		get {
			return ServiceLocator.Get.GetService<StoreModel>();
		}
	}
	
	protected override List<SongModel> ItemModelList {
		get {
			return Model.FreeSongsNotOwned;
		}
	}
	
	/// <summary>
	/// Clearing first keeps at most one extra cell when the list is rebuilt.
	/// </summary>
	protected override void CreateList(List<SongModel> items) {
		// clear out more songs cell if it exists!
		ClearMoreFreeSongsCell();
		
		// create more free songs cell
		m_moreFreeSongsCell = (UIListButton)m_view.ScrollList.CreateItem( m_view.MoreFreeSongsCellPrefab.gameObject);
		
		base.CreateList(items);
	}
	
	protected override int NextAddItemPosition {
		// because we added a more free songs cell, we have to push down every state by one
		get {
			return base.NextAddItemPosition - 1;
		}
	}
	
	protected override IComparer<SongModel> DefaultSort {
		get {
			return SortSongs.BY_SONG_TITLE;
		}
	}

	/// <summary>
	/// The base clears only the song items, so the extra cell is removed separately.
	/// </summary>
	public override void ClearItems() {
		base.ClearItems();
		ClearMoreFreeSongsCell();
	}
	
	private void ClearMoreFreeSongsCell() {
		if (m_moreFreeSongsCell != null) {
			GameObject.Destroy( m_moreFreeSongsCell.gameObject );
			m_moreFreeSongsCell = null;
		}
	}
	
}
