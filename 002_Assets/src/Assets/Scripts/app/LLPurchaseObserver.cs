using UnityEngine;

/// <summary>
/// Receives the native billing plugin's callbacks. The plugin can't run here (see
/// NativeAndroidPurchaseServiceFacade), so nothing calls these: each call is logged.
/// </summary>
public class LLPurchaseObserver : PurchaseObserver
{
	public void OnBillingSupported(string trueFalse)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnBillingSupported(" + trueFalse + ")");
	}

	public void OnPurchaseStateChange(string purchaseStateChangeJsonMsg)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnPurchaseStateChange(" + purchaseStateChangeJsonMsg + ")");
	}

	public void OnRequestPurchaseResponse(string requestPurchaseResponseJsonMsg)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnRequestPurchaseResponse(" + requestPurchaseResponseJsonMsg + ")");
	}

	public void OnIOSPurchaseAccepted(string ProductID, string receipt)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnIOSPurchaseAccepted(" + ProductID + ")");
	}
}
