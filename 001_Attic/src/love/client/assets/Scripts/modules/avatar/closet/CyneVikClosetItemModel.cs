using UnityEngine;

public interface CyneVikClosetItemModel : Model
{
	int ItemId { get; }

	CyneVikItemType ItemType { get; }

	string DisplayName { get; }

	TTCurrencyQty Price { get; }

	int CurrencyIndex { get; }

	bool IsOwned { get; set; }

	bool IsWearableOn(CyneVikBodyType bodyType);

	TTLoader<Texture2D> CreateThumbnailLoader();

	void WearItem();
}
