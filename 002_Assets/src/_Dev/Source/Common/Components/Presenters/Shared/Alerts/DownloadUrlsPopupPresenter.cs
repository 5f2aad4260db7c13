/// <summary>
/// Progress popup with fixed English text, shown while download URLs are being fetched.
/// </summary>
public class DownloadUrlsPopupPresenter : AbstractModalAlertPopupPresenter {
    protected override void SetupAlert() {
        m_view.HeaderLabel.Text = "Downloading urls";
        m_view.MessageLabel.Text = "Downloading urls...";
    }
}
