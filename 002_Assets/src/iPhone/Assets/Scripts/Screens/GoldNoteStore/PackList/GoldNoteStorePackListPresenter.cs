/*
 * Lists gold note packs, reading them each time from GoldNoteStoreModel's GoldNotePacks through
 * the service locator.
 */
using System.Collections.Generic;

public class GoldNoteStorePackListPresenter  : ListPresenter<GoldNoteStoreModel, GoldNoteStorePackListView, GoldNotePackModel, 
GoldNotePackCellView, GoldNotePackCellPresenter> {
	override protected List<GoldNotePackModel> ItemModelList { 
		get { return ServiceLocator.Get.GetService<GoldNoteStoreModel>().GoldNotePacks; }
	}
}
