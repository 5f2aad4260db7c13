/// <summary>
/// Billing callbacks arrive as strings, and an iOS acceptance passes a product ID and a receipt.
/// </summary>
public interface PurchaseObserver
{
	void OnBillingSupported( string trueFalse );
	void OnPurchaseStateChange( string purchaseStateChangeJsonMsg );
	void OnRequestPurchaseResponse( string requestPurchaseResponseJsonMsg );
    void OnIOSPurchaseAccepted(string ProductID, string receipt);
}
