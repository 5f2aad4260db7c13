/*
 * Shows an alert whose header and message come from the no-paid-packs string keys, with only an OK
 * button; dismissing it moves the app to the song selection place and then closes the popup.
 */
using System;
using Prime31;

public class NoPaidPacksAlertPresenter : TWSErrorAlertPopupPresenter
{
    private static string LS_TITLE = "MSNoPaidStorePacksTitle";
    private static string LS_MSG = "MSNoPaidStorePacksMessage";

    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
        m_view.MessageLabel.Text = LStr.Get(LS_MSG);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
    }

    protected override void OnCancelClicked(System.Object sender, EventArgs args)
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(SongSelectionScreen.PLACE);
        Close();
    }
}
