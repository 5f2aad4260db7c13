// The About screen's Contact Us popup when the device has no e-mail client to write with.
public class NoEmailAlertPresenter : AbstractModalAlertPopupPresenter
{
    private static string LS_TITLE = "AMNoEmailTitle";
    private static string LS_MSG = "AMNoEmailMessage";

    protected override void SetupAlert()
    {
        this.m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
        this.m_view.MessageLabel.Text = LStr.Get(LS_MSG);
        this.m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }
}
