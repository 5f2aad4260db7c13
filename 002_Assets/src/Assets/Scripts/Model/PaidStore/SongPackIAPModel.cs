/*
 * Tracks whether one song pack can be bought through the purchase service and reports each change
 * through ProductAvailabilityUpdated. UpdateProductAvailability hooks ProductsUpdated on first
 * use, then runs a check that may start a coroutine on the supplied MonoBehaviour; that coroutine
 * loads the store and requests product data. Later ProductsUpdated events re-check without loading
 * again. The coroutine sets LOADING and waits until another state replaces it or the timeout
 * passes. ReleaseIAP unhooks the event, so the next UpdateProductAvailability hooks it again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SongPackIAPModel : Model
{
	public enum ProductAvailability 
	{
		UNLOADED,
		ALREADY_OWNED,
		LOADING,
		READY_FOR_PURCHASE,
		TIMEOUT,
		UNAVAILABLE
	}	
	
	/// <summary>
	/// Seconds PrepareForPurchase stays in LOADING before switching to TIMEOUT, measured against
	/// Time.time.
	/// </summary>
	private const float m_availabilityCheckTimeout = 20.0f;
	
	/// <summary>
	/// Set once the purchase service is fetched and ProductsUpdated is hooked, so repeated calls
	/// don't subscribe twice.
	/// </summary>
	private bool m_init = false;
	private PurchaseService m_purchaseService;
	private SongPackModel m_songPack;
	private MonoBehaviour m_coroutineMgr;
	private ProductAvailability m_productAvailability;

	public event EventHandler ProductAvailabilityUpdated;
	
	public SongPackIAPModel (SongPackModel songPack, MonoBehaviour coroutineMgr)
	{
		m_songPack = songPack;
		m_coroutineMgr = coroutineMgr;
	}
	
	public string productId 
	{
		get { return m_songPack.Id; }
	}
	
	/// <summary>
	/// Has to run before productPrice or any check, because m_purchaseService is only fetched here.
	/// </summary>
	public void UpdateProductAvailability()
	{
		if (!m_init) {
			m_purchaseService = ServiceLocator.Get.GetService<PurchaseService>();
			m_purchaseService.ProductsUpdated += OnProductsUpdated;
			m_init = true;
		}
		
		CheckAvailability(true);
	}
	
	public void ReleaseIAP()
	{
		if (m_purchaseService != null) {
			m_purchaseService.ProductsUpdated -= OnProductsUpdated;
			m_init = false;
		}
	}
	
	/// <summary>
	/// The price comes from GetProductPrice's out parameter; UpdateDisplay shows no price button
	/// when the value is 0.
	/// </summary>
	public float productPrice
	{
		get {
			float ret = 0.0f;
			m_purchaseService.GetProductPrice(productId, out ret);
			return ret;
		}
	}
	
	public ProductAvailability productAvailability 
	{
		get { return m_productAvailability; }
	}
	
	/// <summary>
	/// Passes false, so a pack the service still doesn't support won't start another load; in that
	/// case the state stays LOADING until the timeout.
	/// </summary>
	private void OnProductsUpdated(object sender, EventArgs args)
	{
		Debug.Log("[" +Time.time+"] " + GetType() + "::OnProductsUpdated");
		CheckAvailability(false);
	}
	
	/// <summary>
	/// Checks in priority order: owned first, then platform support, then whether the service knows
	/// the product. Only when none of these applies and canLoad is true does it start loading;
	/// otherwise the state is left unchanged.
	/// </summary>
	private void CheckAvailability(bool canLoad)
	{
		if (m_songPack.IsOwned) {
			Debug.Log("[" +Time.time+"] " + GetType() + "::CheckAvailability pack already owned '" + productId + "'");
			UpdateProductAvailability(ProductAvailability.ALREADY_OWNED);
		} else if (!m_purchaseService.CheckPurchaseSupported()) {
			Debug.Log("[" +Time.time+"] " + GetType() + "::CheckAvailability purchase service not supported");
			UpdateProductAvailability(ProductAvailability.UNAVAILABLE);
		} else if (m_purchaseService.ProductSupported(productId)) {
			Debug.Log("[" +Time.time+"] " + GetType() + "::CheckAvailability ready for purchase '" + productId + "'");
			UpdateProductAvailability(ProductAvailability.READY_FOR_PURCHASE);
		} else if (canLoad) {
			Debug.Log("[" +Time.time+"] " + GetType() + "::CheckAvailability loading...'" + productId + "'");
			m_coroutineMgr.StartCoroutine(PrepareForPurchase());
		}		
	}
	
	private IEnumerator PrepareForPurchase()
	{
		// A free pack is marked UNAVAILABLE without contacting the store.
		if (m_songPack.IsFree) {
			Debug.LogError("[" +Time.time+"] " + GetType() + "::PrepareForPurchase song pack is free");
			UpdateProductAvailability(ProductAvailability.UNAVAILABLE);

		} else { 
			StoreModel store = ServiceLocator.Get.GetService<StoreModel>();
			if (!store.IsLoaded) {
				// Waits for the store load coroutine to finish before IsError is checked.
				yield return m_coroutineMgr.StartCoroutine(store.LoadCoroutine());
			}
			if (store.IsError) {
				Debug.LogError("[" +Time.time+"] " + GetType() + "::PrepareForPurchase error loading store: " + store.ErrorMessage);
				UpdateProductAvailability(ProductAvailability.UNAVAILABLE);
				yield break;
			}
			
			// Collects the ids of every paid pack in the store, not only this one: paid packs A
			// and C plus a free pack B give [A, C]. foundCurrent records whether this pack is
			// listed at all.
			bool foundCurrent = false;
			List<String> productIds = new List<String>();
			foreach (SongPackModel sp in store.SongPacks) {
				if (sp.Id == productId) {
					foundCurrent = true;
				}
				if (!sp.IsFree) {
					productIds.Add(sp.Id);
				}
			}
		
			if (! foundCurrent) {
				Debug.LogError("[" +Time.time+"] " + GetType() + "::PrepareForPurchase error loading store: " + store.ErrorMessage);
				UpdateProductAvailability(ProductAvailability.UNAVAILABLE);
				yield break;
			} 
						
			// LOADING is set before LoadProducts, so a ProductsUpdated raised during that call can
			// move the state on instead of being overwritten by LOADING.
			UpdateProductAvailability(ProductAvailability.LOADING);
			m_purchaseService.LoadProducts(productIds.ToArray());
			
			float timeoutTime = Time.time + m_availabilityCheckTimeout;
			
			// Polls once per frame. Starting at Time.time 5.0, the limit is 25.0, and any state
			// other than LOADING set before then ends the loop without TIMEOUT.
			while (productAvailability == ProductAvailability.LOADING) {
				if (Time.time > timeoutTime) {
					Debug.Log("[" +Time.time+"]  " + GetType() + "::PrepareForPurchase product load timeout");
					UpdateProductAvailability(ProductAvailability.TIMEOUT);
					break;
				}
				yield return new WaitForEndOfFrame();
			}
		}
	}

	/// <summary>
	/// Raises the event only on an actual change, so READY_FOR_PURCHASE set twice by two
	/// ProductsUpdated events notifies listeners once.
	/// </summary>
	private void UpdateProductAvailability(ProductAvailability p)
	{
		if (m_productAvailability != p) {
			m_productAvailability = p;	
			if (ProductAvailabilityUpdated != null) {
				ProductAvailabilityUpdated(this, EventArgs.Empty);
			}
		}
	}
}
