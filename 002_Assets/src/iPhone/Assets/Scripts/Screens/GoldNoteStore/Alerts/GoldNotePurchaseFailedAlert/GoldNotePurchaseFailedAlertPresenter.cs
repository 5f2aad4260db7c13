/// <summary>
/// Failure alert whose text depends on the response code, with the cancel button labelled with the
/// localized OK text.
/// </summary>
public class GoldNotePurchaseFailedAlertPresenter : GenericModalAlertPopupPresenter<GoldNoteRequestPurchaseResponseModel, MBModalAlertPopupView> {
	public static string LS_TITLE_NO_MARKET = "InAppNoMarketPurchaseAlertTitle";
	public static string LS_MSG_NO_MARKET = "InAppNoMarketPurchaseAlertMessage";
	
	public static string LS_TITLE_NO_CONNECTION = "MSNoInternetConnectionPurchaseAlertTitle";
	public static string LS_MSG_NO_CONNECTION = "MSNoInternetConnectionPurchaseAlertMessage";
	
	protected override void SetupAlert () {
		// Only RESULT_SERVICE_UNAVAILABLE shows no-connection text. Every other code, including
		// the billing-unavailable and item-unavailable codes the store creates, shows the
		// no-market text.
		switch (Model.ResponseCode) {
		case RequestPurchaseResponseCode.RESULT_SERVICE_UNAVAILABLE:
			m_view.HeaderLabel.Text = LStr.Get(LS_TITLE_NO_CONNECTION);
			m_view.MessageLabel.Text = LStr.Get(LS_MSG_NO_CONNECTION);
			break;
		default:
			m_view.HeaderLabel.Text = LStr.Get(LS_TITLE_NO_MARKET);
			m_view.MessageLabel.Text = LStr.Get(LS_MSG_NO_MARKET);
			break;
		}

		m_view.CancelButton.Text = LStr.Get( LStr.ALERT_OK );
	}	
}
