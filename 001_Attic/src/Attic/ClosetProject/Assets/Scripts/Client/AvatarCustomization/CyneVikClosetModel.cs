using System;

public interface CyneVikClosetModel : Model {
	event EventHandler ItemFilterUpdated;

	CyneVikModel AvatarModel { get; }

	CyneVikItemType[] ItemTypes { get; }

	int FilterItemTypeIndex { get; set; }

	CyneVikClosetItemModel[] ItemsForBodyAndFilterItemType { get; }

	CyneVikClosetSelectedItemModel SelectedItemModel { get; }

	int OverrideDefaultCategory { get; set; }

	CyneVikClosetItemModel GetItem(int itemId);

	void WearItem(int itemId);

	void RemoveUnownedItems();

	MyCurrencyModel GetCurrencyModel(TTCurrencyId cid);

	int GetCurrencyIndex(TTCurrencyId cid);
}
