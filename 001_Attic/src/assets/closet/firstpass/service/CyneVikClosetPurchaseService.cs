/// <summary>
/// Buys closet items.
/// </summary>
public interface CyneVikClosetPurchaseService
{
    CyneVikClosetPurchaseItemRequest PurchaseItem(CyneVikClosetItemModel item);
}
