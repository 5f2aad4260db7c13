/*
 * Lists every GenreModel.GENRES entry through a new List copy, so the base list presenter works on
 * a separate list and not on the static collection.
 */
using UnityEngine;
using System.Collections.Generic;

public class SongStoreGenreListPresenter : ListPresenter<StoreModel,SongStoreGenreListView,GenreModel,SongStoreGenreCellView,SongStoreGenreCellPresenter> {

	public override StoreModel Model {
		get {
			return ServiceLocator.Get.GetService<StoreModel>();
		}
	}
	
	protected override List<GenreModel> ItemModelList {
		get {
			return new List<GenreModel>(GenreModel.GENRES);
		}
	}
}
