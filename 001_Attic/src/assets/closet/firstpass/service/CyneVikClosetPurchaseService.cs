public interface CyneVikClosetPurchaseService
{
    CyneVikClosetPurchaseItemRequest PurchaseItem(CyneVikClosetItemModel item);
}
