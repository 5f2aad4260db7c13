using System;
using UnityEngine;

/// <summary>
/// Android in-app billing (Market Billing) through the native plugin, which can't run here:
/// each call is logged and answers unpaid. Billing is supported and any product may be asked
/// for (Market Billing has no product list), but no purchase ever succeeds: the market's answer
/// to each request, sent to the PurchaseObserver, is RESULT_ERROR. Nothing here can make one
/// succeed (only a test calling the PurchaseObserver itself could).
/// </summary>
public class NativeAndroidPurchaseServiceFacade : PurchaseService
{
    public event EventHandler ProductsUpdated;

    public bool PurchaseItem(string uuid, string itemId)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::PurchaseItem(" + uuid + ", " + itemId + ") unpaid");
        ServiceLocator.Get.GetService<PurchaseObserver>().OnRequestPurchaseResponse(
            "{\"productId\":\"" + itemId + "\",\"responseCode\":" + (int)RequestPurchaseResponseCode.RESULT_ERROR + "}");
        return true;
    }

    public void CommitPurchaseTransaction(string tid)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::CommitPurchaseTransaction(" + tid + ")");
    }

    public bool CheckPurchaseSupported()
    {
        return true;
    }

    public void LoadProducts(string[] productIds)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::LoadProducts(" + string.Join(", ", productIds) + ")");
    }

    public bool ProductSupported(string productName)
    {
        return true;
    }

    public bool ProductListReturned()
    {
        return false;
    }

    public bool GetProductPrice(string productId, out float price)
    {
        price = 0f;
        return false;
    }

    public void RestoreCompletedTransactions()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::RestoreCompletedTransactions()");
    }
}
