using UnityEngine;

/// <summary>
/// An item of the closet: what it is, what it costs, whether the player
/// owns it and which bodies can wear it.
/// </summary>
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
