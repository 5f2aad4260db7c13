/// <summary>
/// Shows a popup whose header is the localized multiplayer coming soon text, with an empty message
/// and one OK button that simply closes it.
/// </summary>
public class MultiPlayerComingSoonAlertPresenter : TWSErrorAlertPopupPresenter
{
    static private string LS_MULTIPLAYER_COMING_SOON = "MPCComingSoon";
    
    protected override void
    SetupAlert()
    {
        m_view.HeaderLabel.Text  = LStr.Get(LS_MULTIPLAYER_COMING_SOON);
        m_view.MessageLabel.Text = string.Empty;
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    protected override void OnCancelClicked(object sender, System.EventArgs args)
    {
        Close();
    }
}
