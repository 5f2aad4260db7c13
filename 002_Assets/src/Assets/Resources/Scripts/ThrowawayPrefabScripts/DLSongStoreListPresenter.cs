/*
 * Lists the store's song packs for purchase: it copies StoreModel.SongPacks, drops the owned packs
 * and sorts by release date unless told otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DLSongStoreListPresenter : 
	ListPresenter< 
		StoreModel, 
		DLSongStoreListView, 
		SongPackModel, 
		DLSongStoreCellView, 
		DLSongStoreCellPresenter >
{
	#region Base Presenter Impl
	public override StoreModel Model
	{
		get { return ServiceLocator.Get.GetService<StoreModel>(); }
	}
	
	protected override List<SongPackModel> ItemModelList
	{
		get 
		{
			// filter out the packs that are owned by the user (they should see these in the library)
			List< SongPackModel > packsForPurchase = new List<SongPackModel>( ServiceLocator.Get.GetService< StoreModel >().SongPacks );
			// Walks backwards so RemoveAt does not shift entries still to be visited. With packs
			// [A owned, B, C owned], C then A are removed, which leaves [B]. The copy leaves the
			// model's list untouched.
			for( int i = packsForPurchase.Count-1; i >= 0; i-- )
			{
				if( packsForPurchase[i].IsOwned )
				{
					packsForPurchase.RemoveAt( i );
				}
			}
			return packsForPurchase; 
		}
	}
	
	protected override IComparer< SongPackModel > DefaultSort
	{
		get { return SortBySongPackReleaseDate.SORT; }
	}
	#endregion
}
