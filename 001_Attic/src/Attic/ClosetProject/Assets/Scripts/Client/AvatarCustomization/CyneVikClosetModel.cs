using System;

/// <summary>
/// The avatar's closet: the items on offer, filtered by item type and
/// by what the avatar's body can wear, the currencies they cost and the
/// item selected for the filter's type.
/// </summary>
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
