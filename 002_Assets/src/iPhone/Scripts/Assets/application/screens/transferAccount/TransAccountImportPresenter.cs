/*
 * Runs the account import screen. The user types a code into a text field, and Continue passes
 * that text to TransferAccountModel.ImportAccount. Results arrive as bus notifications registered
 * in ScreenBind: success opens the success alert, and an error opens the failure alert with the
 * numeric code turned into a string. Cancel dispatches the back-button notification instead of
 * navigating directly. ScreenUnbind removes the listeners, clears the control delegates and closes
 * both alerts.
 */
using System;

using UnityEngine;
using NorleRel;
using Prime31;

public class TransAccountImportPresenter : SongMgmtScreenPresenter<DefaultModel, TransAccountImportView>
{
    /// <summary>
    /// Placeholder shown in the field until it gets focus; OnTextFieldFocus clears the field only
    /// while it still equals this exact text, so typed input is kept.
    /// </summary>
    private const string DEFAULT_TEXT = "export code";

    private const string LS_TITLE = "PMTransferAccountTitle";
    private const string LS_HEADER = "TAMImportYourAccountAlertTitle";
    private const string LS_CONTINUE_BUTTON = "TAIImportButton";
    private const string LS_MESSAGE = "TAIInstructions";

    public ImportFailedAlertPresenter m_importFailedAlertPresenter = null;
    public ImportSuccessAlertPresenter m_importSuccessAlertPresenter = null;

    override public Place Place
    {
        get
        {
            return TransAccountImportScreen.PLACE;
        }
    }

    override protected int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_TRANSFER_ACCOUNT_IMPORT; } }

    override protected bool DisplaysLogo { get { return false; } }

    override protected void ScreenGoSetup()
    {
        m_view.Bkg.Hide(false);
        m_view.CancelButton.Text = LStr.Get(LStr.ALERT_CANCEL);
        // This label is a fixed English string, not a localized lookup.
        m_view.ContinueButton.Text = "Continue";
        m_view.MessageLabel.Text = LStr.Get(LS_MESSAGE);
        m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
        m_view.TextField.Text = DEFAULT_TEXT;
        m_view.TextField.Hide(false);
    }

    override protected void ScreenGoLoaded()
    {
    }

    override protected void ScreenBind()
    {
        NotificationBus.Get.RegisterListener(LLNotifications.TRANSFER_ACCOUNT_IMPORT_ERROR, new NotificationTypeListener(ImportTransferFailed));
        NotificationBus.Get.RegisterListener(LLNotifications.TRANSFER_ACCOUNT_IMPORT_SUCCESS, new NotificationTypeListener(ImportTransferSuccess));
        m_view.TextField.SetFocusDelegate(OnTextFieldFocus);
        m_view.CancelButton.SetValueChangedDelegate(OnCancelClicked);
        m_view.ContinueButton.SetValueChangedDelegate(OnContinueClicked);
    }

    override protected void ScreenUnbind()
    {
        NotificationBus.Get.RemoveListener(LLNotifications.TRANSFER_ACCOUNT_IMPORT_ERROR, new NotificationTypeListener(ImportTransferFailed));
        NotificationBus.Get.RemoveListener(LLNotifications.TRANSFER_ACCOUNT_IMPORT_SUCCESS, new NotificationTypeListener(ImportTransferSuccess));
        m_view.CancelButton.SetValueChangedDelegate(null);
        m_view.ContinueButton.SetValueChangedDelegate(null);
        m_view.TextField.SetFocusDelegate(null);

        m_importFailedAlertPresenter.Close();
        m_importSuccessAlertPresenter.Close();
    }

    private void ImportTransferSuccess(Notification n)
    {
        m_importSuccessAlertPresenter.Open();
    }

    private void ImportTransferFailed(Notification n)
    {
        // The notification body must be a boxed int; any other body type makes this unboxing cast
        // throw.
        int errorCode = (int)n.Body;
        string msg = errorCode.ToString();
        // default(ErrorType) only fills the type slot; ImportFailedAlertPresenter reads just
        // Message.
        m_importFailedAlertPresenter.Open(new TWSError(default(ErrorType), msg));
    }

    private void OnTextFieldFocus(UITextField textField)
    {
        if (m_view.TextField.Text == DEFAULT_TEXT)
        {
            m_view.TextField.Text = String.Empty;
        }
    }

    private void OnCancelClicked(IUIObject o)
    {
        NotificationBus.Get.Dispatch(LLNotifications.BACK_BUTTON, null);
    }

    private void OnContinueClicked(IUIObject o)
    {
        ServiceLocator.Get.GetService<TransferAccountModel>().ImportAccount(m_view.TextField.Text);
    }
}
