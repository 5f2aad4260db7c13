/// <summary>
/// Alert for purchases that failed on a network error, with a localised title, a localised message
/// and an OK label on the cancel button.
/// </summary>
public class PurchaseFailedNoInternetAlertPresenter : AbstractModalAlertPopupPresenter {
    protected override void SetupAlert() {
        m_view.HeaderLabel.Text = LStr.Get(LStr.PURCHASE_FAILED_NO_INTERNET_ALERT_TITLE);
        m_view.MessageLabel.Text = LStr.Get(LStr.PURCHASE_FAILED_NO_INTERNET_ALERT_MSG);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }
}
