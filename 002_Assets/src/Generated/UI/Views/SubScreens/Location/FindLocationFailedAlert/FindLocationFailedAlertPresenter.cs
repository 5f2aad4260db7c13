/// <summary>
/// Fills a modal alert with a localized no-connection title and message and an OK button;
/// SetupAlert never reads the TWSError the alert is opened with.
/// </summary>
public class FindLocationFailedAlertPresenter : GenericModalAlertPopupPresenter<TWSError, MBModalAlertPopupView> {
    protected override void
    SetupAlert()
    {
        m_view.HeaderLabel.Text  = LStr.Get(LS_TITLE);
        m_view.MessageLabel.Text = LStr.Get(LS_MSG);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    static private string
    LS_TITLE = "LocationMNoConnectionTitle";
    static private string
    LS_MSG   = "LocationMNoConnectionMessage";
}
