/*
 * Lists StoreModel's song packs in cells driven by SongPackCellPresenter, with release-date order
 * as the default sort.
 */
using System.Collections.Generic;

public class StorePaidListPresenter : 
    ListPresenter<StoreModel, StorePaidListView, SongPackModel, SongPackCellView, SongPackCellPresenter>
{
    override public StoreModel Model { get { return ServiceLocator.Get.GetService<StoreModel>(); } }
    override protected List<SongPackModel> ItemModelList { get { return ServiceLocator.Get.GetService<StoreModel>().SongPacks; } }

    override protected IComparer<SongPackModel> DefaultSort { get { return SortBySongPackReleaseDate.SORT; } }
}
