using System;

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
