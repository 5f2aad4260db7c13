/*
 * Builds the server call that fulfills a store purchase and wraps it in a FulfillPurchasesRequest,
 * whose parser reads the reply. The iOS path sends the receipt and the icc value. The Android path
 * sends the signed data and its signature. Both paths send the account uuid.
 */
using UnityEngine;
using System;
using QuameVio.Service;

public class FulfillPurchaseService : MonoBehaviour
{
	public static String FULFILL_PURCHASE_ANDROID = "fulfillPurchaseAndroid";
	public static String FULFILL_PURCHASE_IOS = "purchaseCredit";
	
	public FulfillPurchaseService ()
	{
		;
	}
	
	public FulfillPurchasesRequest FulfillIOSPurchase(String uuid, String receipt, String icc)
	{
		TWRequestBuilder builder;
		builder = new TWRequestBuilder(FULFILL_PURCHASE_IOS)
			.AddParam(TWParam.UUID, uuid)
			.AddParam(TWParam.RECEIPT, receipt)
			.AddParam(TWParam.ICC, icc);
		// builder.Execute() gives the ServiceRequestContent, and the returned
		// FulfillPurchasesRequest is run separately, as TestParsing does by yielding on
		// StartCoroutine(req.Execute(this)).
		ServiceRequestContent req = builder.Execute();
		return new FulfillPurchasesRequest(req);
	}
	
	public FulfillPurchasesRequest FulfillAndroidPurchase(String uuid, String signedData, String signature)
	{
		TWRequestBuilder builder;
		builder = new TWRequestBuilder(FULFILL_PURCHASE_ANDROID)
			.AddParam(TWParam.UUID, uuid)
			.AddParam(TWParam.SIGNED_DATA, signedData)
			.AddParam(TWParam.SIGNATURE, signature);
		ServiceRequestContent req = builder.Execute();
		return new FulfillPurchasesRequest(req);		
	}
}
