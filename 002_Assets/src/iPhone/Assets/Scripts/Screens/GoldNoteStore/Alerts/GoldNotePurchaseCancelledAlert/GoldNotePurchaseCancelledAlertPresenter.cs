/// <summary>
/// Alert showing localized purchase-cancelled title and message text.
/// </summary>
public class GoldNotePurchaseCancelledAlertPresenter : GenericModalAlertPopupPresenter<DefaultModel, MBModalAlertPopupView> {
	static string LS_TITLE = "InAppPurchaseCancelledTitle";
	static string LS_MSG = "InAppPurchaseCancelledMessage";
	
	protected override void SetupAlert () {
		m_view.HeaderLabel.Text = LStr.Get( LS_TITLE );
		m_view.MessageLabel.Text = LStr.Get( LS_MSG );
	}
}
