/// <summary>
/// Purchase result: whether it succeeded and the remaining balance.
/// </summary>
public class CyneVikClosetPurchaseItemResponse
{
    public CyneVikClosetPurchaseItemResponse() {}

    public bool Purchased { get; set; }
    public int NewBalance { get; set; }
}
