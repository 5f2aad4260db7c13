/// <summary>
/// Error alert with localized no-internet-connection title and message text and a cancel button
/// labelled with the localized OK text.
/// </summary>
public class SetHandleFailedNoInternetAlertPresenter : TWSErrorAlertPopupPresenter {
	static string LS_TITLE = "SHNoInternetConnectionAlertTitle";
	static string LS_MSG = "SHNoInternetConnectionAlertMessage";
	
	protected override void SetupAlert () {
		m_view.HeaderLabel.Text = LStr.Get( LS_TITLE );
		m_view.MessageLabel.Text = LStr.Get( LS_MSG );
		
		m_view.CancelButton.Text = LStr.Get( LStr.ALERT_OK );
	}	
}
