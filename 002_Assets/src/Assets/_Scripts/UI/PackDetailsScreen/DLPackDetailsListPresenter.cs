/*
 * Supplies the pack details list with the songs of the pack currently selected in the store model,
 * which is the same pack that DLPackDetailsPresenter.Model returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class DLPackDetailsListPresenter : ListPresenter<SongPackModel, DLPackDetailsListView, SongModel, DLPackDetailsCellView, DLPackDetailsCellPresenter> 
{
    protected override List< SongModel > ItemModelList
    {
        get { return ServiceLocator.Get.GetService<StoreModel>().SelectedSongPack.Songs; }
	}
}
