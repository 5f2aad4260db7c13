/*
 * Asks the user to confirm an account export. The confirm button starts the export on
 * TransferAccountModel and closes the alert, while cancel keeps the base popup behavior.
 */
using UnityEngine;
using Prime31;

public class ExportConfirmAlertPresenter : GenericModalAlertPopupPresenter<DefaultModel, MBModalAlertPopupView>
{
    private const string LS_EXPORT_HEADER = "TAMExportYourAccountAlertTitle";
    private const string LS_EXPORT_MESSAGE = "TAMExportYourAccountAlertMessage";
    private const string LS_ALERT_YES = "alertYES";
    private const string LS_ALERT_NO = "alertNO";

    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = LStr.Get(LS_EXPORT_HEADER);
        // The message label gets a smaller character size and tighter line spacing before its text
        // is set.
        m_view.MessageLabel.SetCharacterSize(0.25f);
		m_view.MessageLabel.SetLineSpacing(0.9f);
        m_view.MessageLabel.Text = LStr.Get(LS_EXPORT_MESSAGE);
        m_view.ConfirmButton.Text = LStr.Get(LS_ALERT_YES);
        m_view.CancelButton.Text = LStr.Get(LS_ALERT_NO);
        m_view.ConfirmButton.SetValueChangedDelegate(OnConfirmExport);
    }

    private void OnConfirmExport(IUIObject o)
    {
        ServiceLocator.Get.GetService<TransferAccountModel>().ExportAccount();
        Close();
    }
}
