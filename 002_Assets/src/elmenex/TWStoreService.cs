/*
 * Builds each store request by naming a service method with TWRequestBuilder, adding the UUID and
 * any id as parameters, executing it and wrapping the returned content in the matching typed
 * request. ClearOwnership returns the raw content without a parser.
 */
using QuameVio.Service;
using UnityEngine;

public class TWStoreService : StoreService {

    /// <summary>
    /// Service method names sent with each request.
    /// </summary>
    public static string GET_PAID_STORE_XML = "getPaidStoreXML";
    public static string GET_FREE_STORE_XML = "getFreeStoreXML";
    public static string PURCHASE_PACK = "purchasePackXML";
    public static string CLEAR_OWNERSHIP = "clearOwnershipXML"; 
		
	public override LoadPaidStoreRequest LoadPaidStore(string uuid) {
		TWRequestBuilder builder = new TWRequestBuilder(GET_PAID_STORE_XML).AddParam(TWParam.UUID, uuid);
		
		ServiceRequestContent req = builder.Execute();
		return new LoadPaidStoreRequest(req);
	}
	
	public override LoadFreeStoreRequest LoadFreeStore(string uuid) {
		TWRequestBuilder builder = new TWRequestBuilder(GET_FREE_STORE_XML).AddParam(TWParam.UUID, uuid);
		
		ServiceRequestContent req = builder.Execute();
		return new LoadFreeStoreRequest(req);
	}

    /// <summary>
    /// The pack purchase result is read by PurchaseRequest from the purchased element.
    /// </summary>
    public override PurchaseRequest PurchasePack(string uuid, string packId)
    {
        TWRequestBuilder builder = new TWRequestBuilder(PURCHASE_PACK).
                                    AddParam(TWParam.UUID, uuid).
                                    AddParam(TWParam.PACK_ID, packId);
        ServiceRequestContent req = builder.Execute();
        return new PurchaseRequest(req);
    }

    public override PurchaseRequest PurchaseSong(string uuid, string songId)
    {
        TWRequestBuilder builder = new TWRequestBuilder(PURCHASE_PACK).
                                    AddParam(TWParam.UUID, uuid).
                                    AddParam(TWParam.SONG_ID, songId);
        ServiceRequestContent req = builder.Execute();
        return new PurchaseRequest(req);
    }


    /// <summary>
    /// No typed parser wraps this response, so callers read the raw content themselves.
    /// </summary>
    public override ServiceRequestContent ClearOwnership(string uuid)
    {
        TWRequestBuilder builder = new TWRequestBuilder(CLEAR_OWNERSHIP).
                                    AddParam(TWParam.UUID, uuid);
        ServiceRequestContent req = builder.Execute();
        return req;
    }
}
