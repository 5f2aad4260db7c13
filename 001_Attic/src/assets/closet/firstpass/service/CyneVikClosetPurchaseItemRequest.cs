using QuameVio.Service;

public interface CyneVikClosetPurchaseItemRequest : ServiceRequest
{
    CyneVikClosetItemModel Item { get; }

    CyneVikClosetPurchaseItemResponse Response { get; }
}
