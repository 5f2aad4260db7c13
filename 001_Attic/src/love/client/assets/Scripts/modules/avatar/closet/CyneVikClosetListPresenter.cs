/// <summary>
/// Lists closet items for the current body and filter type, copying the model's collection into a
/// new list each read.
/// </summary>
public class CyneVikClosetListPresenter : ListPresenter<CyneVikClosetModel, CyneVikClosetListView, CyneVikClosetItemModel, CyneVikClosetItemView, CyneVikClosetItemPresenter>
{
	protected override System.Collections.Generic.List<CyneVikClosetItemModel> ItemModelList
	{
		get { return new System.Collections.Generic.List<CyneVikClosetItemModel>(Model.ItemsForBodyAndFilterItemType); }
	}
}
