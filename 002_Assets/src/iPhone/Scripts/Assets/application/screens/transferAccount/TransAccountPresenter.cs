/*
 * Runs the transfer-account menu screen. Its import button moves to the import place, and its
 * export button opens a confirmation alert. The export itself starts in
 * ExportConfirmAlertPresenter, and its outcome comes back as bus notifications registered in
 * ScreenBind. On success the body is the user code: all library songs are deleted, every
 * PlayerPrefs entry is cleared, and the success alert then shows that code. On failure the failure
 * alert opens. ScreenUnbind removes the listeners, clears the button delegates and closes all
 * three alerts.
 */
using System;

using UnityEngine;
using NorleRel;
using Prime31;

public class TransAccountPresenter : SongMgmtScreenPresenter<DefaultModel, TransAccountView>
{
    private const string LS_TITLE = "PMTransferAccountTitle";
    private const string LS_BTN_IMPORT = "TAMSImportButton";
    private const string LS_BTN_EXPORT = "TAMSExportButton";
    private const string LS_IMPORT_DESC = "TAMSImportDesc";
    private const string LS_EXPORT_DESC = "TAMSExportDesc";

    public ExportConfirmAlertPresenter m_exportConfirmAlertPresenter = null;
    public ExportFailedAlertPresenter m_exportFailedAlertPresenter = null;
    public ExportSuccessAlertPresenter m_exportSuccessAlertPresenter = null;

    override public Place Place {
        get {
            return TransAccountScreen.PLACE;
        }
    }

    override protected int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_TRANSFER_ACCOUNT; } }

    override protected bool DisplaysLogo { get { return false; } }

    override protected void ScreenGoSetup()
    {
        m_view.Bkg.Hide(false);
        m_view.ImportLabel.Text = LStr.Get(LS_IMPORT_DESC);
        m_view.ImportButton.Text = LStr.Get(LS_BTN_IMPORT);
        m_view.ExportLabel.Text = LStr.Get(LS_EXPORT_DESC);
        m_view.ExportButton.Text = LStr.Get(LS_BTN_EXPORT);
    }

    override protected void ScreenGoLoaded()
    {
    }

    override protected void ScreenBind()
    {
        NotificationBus.Get.RegisterListener(LLNotifications.TRANSFER_ACCOUNT_EXPORT_ERROR, new NotificationTypeListener(ExportTransferFailed));
        NotificationBus.Get.RegisterListener(LLNotifications.TRANSFER_ACCOUNT_EXPORT_SUCCESS, new NotificationTypeListener(ExportTransferSuccess));
        m_view.ImportButton.SetValueChangedDelegate(OnImportClicked);
        m_view.ExportButton.SetValueChangedDelegate(OnExportClicked);
    }

    override protected void ScreenUnbind()
    {
        NotificationBus.Get.RemoveListener(LLNotifications.TRANSFER_ACCOUNT_EXPORT_ERROR, new NotificationTypeListener(ExportTransferFailed));
        NotificationBus.Get.RemoveListener(LLNotifications.TRANSFER_ACCOUNT_EXPORT_SUCCESS, new NotificationTypeListener(ExportTransferSuccess));
        m_view.ImportButton.SetValueChangedDelegate(null);
        m_view.ExportButton.SetValueChangedDelegate(null);

        m_exportConfirmAlertPresenter.Close();
        m_exportFailedAlertPresenter.Close();
        m_exportSuccessAlertPresenter.Close();
    }

    private void OnImportClicked(IUIObject o)
    {
        GoToPlace(TransAccountImportScreen.PLACE);
    }

    private void OnExportClicked(IUIObject o)
    {
        m_exportConfirmAlertPresenter.Open();
    }

    private void ExportTransferSuccess(Notification n)
    {
        // The body is read with as, so a non-string body leaves a null code for the alert header.
        String userCode = n.Body as String;

        //  let's erase any existing old data (old songs)
        ServiceLocator.Get.GetService<SongLibraryModel>().DeleteAllSongs();

        // also, let's erase any preferences for db versioning
        PlayerPrefs.DeleteAll();

        // tell user they will need to restart app, and open popup to let them know
        m_exportSuccessAlertPresenter.Open(new TWSError(default(ErrorType), userCode));
    }

    private void ExportTransferFailed(Notification n)
    {
        m_exportFailedAlertPresenter.Open();
    }
}
