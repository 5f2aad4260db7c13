/*
 * Confirmation popup for buying a gold note pack. It fills the localized message with the pack's
 * quantity and price and labels the confirm button. Confirming dispatches the pack model so the
 * store presenter can start the purchase.
 */
using System;
using UnityEngine;

public class GoldNotePurchaseConfirmationAlertPresenter : GenericModalAlertPopupPresenter<GoldNotePackModel, MBModalAlertPopupView> {
	static string LS_TITLE = "InAppConfirmPurchaseTitle";
	static string LS_MSG = "InAppConfirmPurchaseMessage";
	static string LS_BUY_BUTTON = "InAppConfirmPurchaseBuyButton";
	
	protected override void SetupAlert () {
		m_view.HeaderLabel.Text = LStr.Get( LS_TITLE );
		
		String msg = LStr.Get( LS_MSG );
		// Placeholders are filled in order: the first %@ gets the quantity and the next gets the
		// price, e.g. 500 and 4.99 give 500 and $4.99.
		msg = TWUtils.ReplaceFirst(msg /*input*/, "%@" /*replace*/, Model.GoldNoteQty.ToString() /*with*/);
		// The $ is literal and #0.00 keeps two decimals, so 0.5 shows as $0.50.
		String priceStr = String.Format ("{0:$#0.00}", Model.Price);
		
		
		msg = TWUtils.ReplaceFirst(msg /*input*/, "%@" /*replace*/, priceStr /*with*/);
		
		m_view.MessageLabel.Text = msg;
		
		m_view.ConfirmButton.Text = LStr.Get( LS_BUY_BUTTON );
	}

	override protected void OnConfirmClicked(System.Object sender, EventArgs args) {
		NotificationBus.Get.Dispatch(LLNotifications.GOLD_NOTE_PURCHASE_CONFIRMATION_CONFIRMED, Model);
	}
}
