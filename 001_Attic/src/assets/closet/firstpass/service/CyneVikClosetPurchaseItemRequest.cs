using QuameVio.Service;

/// <summary>
/// The purchase of one closet item: run Execute, then read the error
/// state and the response.
/// </summary>
public interface CyneVikClosetPurchaseItemRequest : ServiceRequest
{
    CyneVikClosetItemModel Item { get; }

    CyneVikClosetPurchaseItemResponse Response { get; }
}
