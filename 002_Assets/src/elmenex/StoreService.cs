/*
 * Abstract MonoBehaviour factory for store requests; each method takes the user's UUID and returns
 * a request, or raw content, for the caller to execute.
 */
using QuameVio.Service;
using UnityEngine;

public abstract class StoreService : MonoBehaviour {
	
	public abstract LoadPaidStoreRequest LoadPaidStore(string uuid);
	public abstract LoadFreeStoreRequest LoadFreeStore(string uuid);
    public abstract PurchaseRequest PurchasePack(string uuid, string packId);
    public abstract PurchaseRequest PurchaseSong(string uuid, string songId);
    
    public abstract ServiceRequestContent ClearOwnership(string uuid);
	
}
