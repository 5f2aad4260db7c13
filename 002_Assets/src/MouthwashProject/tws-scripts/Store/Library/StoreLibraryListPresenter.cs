/*
 * Library list presenter: its items are StoreModel.StoreLibrarySongs, fetched from ServiceLocator
 * on each access, shown as LibrarySongCellView cells and sorted by song title by default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoreLibraryListPresenter : ListPresenter<StoreModel,StoreLibraryListView,SongModel,LibrarySongCellView,LibrarySongCellPresenter> {

	public override StoreModel Model {
		get {
			return ServiceLocator.Get.GetService<StoreModel>();
		}
	}
	
	protected override List<SongModel> ItemModelList {
		get {
			return ServiceLocator.Get.GetService<StoreModel>().StoreLibrarySongs;
		}
	}
	
	
	protected override IComparer<SongModel> DefaultSort {
		get {
			return SortSongs.BY_SONG_TITLE;
		}
	}
}
