/*
 * Song pack confirmation popup whose confirm button dispatches PURCHASE_CONFIRMATION_CONFIRMED
 * with the pack, which the purchase sequence presenter turns into a purchase.
 */
using System;

public abstract class AbstractPurchaseConfirmationPopupPresenter : GenericModalAlertPopupPresenter<SongPackModel, MBModalAlertPopupView>
{
	protected override void OnConfirmClicked(object sender, EventArgs args)
	{
		NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_CONFIRMATION_CONFIRMED, Model);
	}
}
