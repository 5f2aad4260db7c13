using System;

/// <summary>
/// The item the avatar wears for the closet's item type, with what can
/// be done with it: remove it, buy it.
/// </summary>
public interface CyneVikClosetSelectedItemModel : Model
{
    event EventHandler ItemUpdated;

    event CyneVikClosetItemPurchaseEventHandler PurchaseStatusUpdate;

    CyneVikModel AvatarModel { get; }

    CyneVikItemType ItemType { get; set; }

    CyneVikClosetItemModel SelectedItem { get; }

    int MyCurrencyQty(TTCurrencyId cid);

    void WearItem(int itemId);

    void RemoveItem();

    void PurchaseItem();
}
