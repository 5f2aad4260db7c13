/// <summary>
/// Progress popup with fixed English text, kept open while a purchase is being verified.
/// </summary>
public class VerifyingPurchasePopupPresenter : AbstractModalAlertPopupPresenter {
    protected override void SetupAlert() {
        m_view.HeaderLabel.Text = "Verifying Purchase";
        m_view.MessageLabel.Text = "Verifying purchase...";
    }
}
