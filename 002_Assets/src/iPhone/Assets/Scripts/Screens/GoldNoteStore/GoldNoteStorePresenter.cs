/*
 * Runs the gold note store as a notification-driven purchase flow. A buy request from a pack cell
 * opens the confirmation alert if billing is supported or the free-notes flag is set; otherwise it
 * shows the failed alert with billing unavailable. Confirming either credits the pack's quantity
 * directly (flag set) or shows the loading circle and, some frames later, asks the purchase
 * service to buy. A purchase response hides the circle and opens the failed alert for any code
 * other than OK or user cancelled. Binding registers three listeners and binds the pack list;
 * unbinding removes them and closes both alerts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GoldNoteStorePresenter : SongMgmtScreenPresenter<GoldNoteStoreModel, GoldNoteStoreView> {
	public override Place Place { get { return GoldNoteStoreScreen.PLACE; } }
	
	public GoldNoteStorePackListPresenter m_packListPresenter;
	
	public GoldNotePurchaseFailedAlertPresenter m_purchaseFailedAlertPresenter;
	public GoldNotePurchaseConfirmationAlertPresenter m_purchaseConfirmationAlertPresenter;
	
	/// <summary>
	/// When true, every buy request reaches the confirmation alert, and confirming adds the pack's
	/// quantity to MyGoldNotesModel without calling the purchase service.
	/// </summary>
	public bool m_freeGoldNotesMustBeFalseInLive = false;
	public override GoldNoteStoreModel Model { 
		get { return ServiceLocator.Get.GetService<GoldNoteStoreModel>(); }
	}
	
	protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_GOLD_NOTE_STORE; } }
	
	protected override bool DisplaysLogo {
		get { return false; }
	}
	
	protected override void ScreenGoSetup() {
	}
	
	protected override void ScreenGoLoaded() {
		m_packListPresenter.Go();
		
		MyGoldNotesModel mgnModel = ServiceLocator.Get.GetService<MyGoldNotesModel>();
		// While the store shows, navigation to earning free notes is on and navigation to buying
		// is off.
		mgnModel.NavEnabledEarnFree = true;
		mgnModel.NavEnabledBuy = false;
	}
	
	protected override void ScreenBind() {
		NotificationBus.Get.RegisterListener(LLNotifications.GOLD_NOTE_REQUEST_PURCHASE_RESPONSE, OnGoldNoteRequestPurchaseResponse);
		
		NotificationBus.Get.RegisterListener(LLNotifications.GOLD_NOTE_PURCHASE_CONFIRMATION_REQUESTED, OnGoldNotePurchaseRequest);

		NotificationBus.Get.RegisterListener(LLNotifications.GOLD_NOTE_PURCHASE_CONFIRMATION_CONFIRMED, OnGoldNotePurchaseConfirmation);
		
		m_packListPresenter.Bind();
	}
	
	protected override void ScreenUnbind() {
		NotificationBus.Get.RemoveListener(LLNotifications.GOLD_NOTE_REQUEST_PURCHASE_RESPONSE, OnGoldNoteRequestPurchaseResponse);
		
		NotificationBus.Get.RemoveListener(LLNotifications.GOLD_NOTE_PURCHASE_CONFIRMATION_REQUESTED, OnGoldNotePurchaseRequest);

		NotificationBus.Get.RemoveListener(LLNotifications.GOLD_NOTE_PURCHASE_CONFIRMATION_CONFIRMED, OnGoldNotePurchaseConfirmation);
		
		// Closes both popups so none stays open after its listeners are removed.
		m_purchaseFailedAlertPresenter.Close();

		m_purchaseConfirmationAlertPresenter.Close();
		
		m_packListPresenter.Unbind();
	}
	

	
	public override void Reset() {
		// Resets the pack list together with the base presenter state.
		base.Reset();
		m_packListPresenter.Reset();
	}
	
	void OnGoldNoteRequestPurchaseResponse (Notification n) {
		// Every response, whatever its code, hides the loading circle shown before the market
		// launch.
		DisplayLoadingCircle( false );

		GoldNoteRequestPurchaseResponseModel model = n.Body as GoldNoteRequestPurchaseResponseModel;
		
		// OK and user-cancelled show nothing; all other codes reach the failed alert.
		switch(model.ResponseCode) {
		case RequestPurchaseResponseCode.RESULT_OK:
			// no feedback required
			break;
		case RequestPurchaseResponseCode.RESULT_USER_CANCELED:
			// not going to show this notification
			break;
		default:
			m_purchaseFailedAlertPresenter.Open(model);
			break;
		}
	}
	
	void OnGoldNotePurchaseRequest (Notification n) {
		if (Model.IsBillingSupported || m_freeGoldNotesMustBeFalseInLive) {
			
			Debug.Log ("["+Time.time+"] "+GetType() + "::OnGoldNotePurchaseRequest() Billing supported.  Launching confirm.");
			
			GoldNotePackModel model = n.Body as GoldNotePackModel;
			
			m_purchaseConfirmationAlertPresenter.Open(model);
		} else {
			Debug.Log ("["+Time.time+"] "+GetType() + "::OnGoldNotePurchaseRequest() Billing is not supported.  Showing fail.");
			// Billing unavailable falls to the failed alert's default case, which shows the
			// no-market text.
			m_purchaseFailedAlertPresenter.Open(new GoldNoteRequestPurchaseResponseModel(RequestPurchaseResponseCode.RESULT_BILLING_UNAVAILABLE));
		}
	}

	void OnGoldNotePurchaseConfirmation (Notification n) {
		// Closes the confirmation popup first, since this handler runs from its confirm button.
		m_purchaseConfirmationAlertPresenter.Close();
		
		GoldNotePackModel model = n.Body as GoldNotePackModel;
		
		if (m_freeGoldNotesMustBeFalseInLive) {
			Debug.Log("[" + Time.time + "] " + GetType() + "::OnGoldNotePurchaseConfirmation() Free Notes for DEV enabled and used.");
			MyCurrencyModel currency = ServiceLocator.Get.GetService<MyGoldNotesModel>();
			currency.AddQty(model.GoldNoteQty);
		} else {
			DisplayLoadingCircle( true );
			// The loading circle stays up until the purchase response arrives or the product check
			// fails.
			StartCoroutine(LaunchMarket(model)); // give loading item a few frames to be displayed.
		}
	}
	
	/// <summary>
	/// Waits until the end of three frames so the loading circle can be drawn before the purchase
	/// call.
	/// </summary>
	IEnumerator LaunchMarket(GoldNotePackModel pack) {
		for(int i = 0; i < 3; i++) {
			yield return new WaitForEndOfFrame();
		}
		
		PurchaseService purchaseService = ServiceLocator.Get.GetService<PurchaseService>();
		String packItemId = pack.PackItemId;
		String uuid = ServiceLocator.Get.GetService<AccountModel>().UUID;
		
		Debug.Log("[" + Time.time + "] " + GetType() + "::LaunchMarket() Launched PurcahseItem() plugin - UUID: " + uuid + ", packItemID: " + packItemId);
		// An unsupported product never reaches PurchaseItem. The circle is hidden here because no
		// response notification will arrive for this purchase.
		if (purchaseService.ProductSupported(packItemId)) {
			purchaseService.PurchaseItem( uuid, packItemId );
		} else {
			DisplayLoadingCircle( false );
			Debug.Log ("[" + Time.time + "] " + GetType() + "::LaunchMarket() - Product was not setup on iTunes - " + packItemId);
			GoldNoteRequestPurchaseResponseModel model = new GoldNoteRequestPurchaseResponseModel(RequestPurchaseResponseCode.RESULT_ITEM_UNAVAILABLE);
			m_purchaseFailedAlertPresenter.Open(model);	
		}
		
	}
}
