/*
 * Drives the transfer-account screen. Setup fills the import and export labels and buttons from
 * localized strings. Bind hooks both buttons and listens on the notification bus for export
 * success and error, and unbind undoes all of that and closes the three export alerts. Import
 * navigates to the import screen, while export only opens a confirmation alert. The export result
 * arrives later as a bus notification, which opens either the success alert with the transfer code
 * or the failure alert.
 */
using UnityEngine;

// Presenter
public class DLTransAccountPresenter : SongMgmtScreenPresenter<NoModel, TransAccountView>
{
	private const string LS_TITLE = "PMTransferAccount";
	
	// saved localizations
	private const string LS_BTN_IMPORT = "TAMSImportButton";
	private const string LS_BTN_EXPORT = "TAMSExportButton";	
	private const string LS_IMPORT_DESC = "TAMSImportDesc";
	private const string LS_EXPORT_DESC = "TAMSExportDesc";
		
	/// <summary>
	/// Public fields that are not assigned in this class; the click handlers, the notification
	/// handlers and ScreenUnbind all call them without null checks, so each must be set before the
	/// screen is bound.
	/// </summary>
	public ExportConfirmAlertPresenter m_exportConfirmAlertPresenter;
	public ExportFailedAlertPresenter m_exportFailedAlertPresenter;
	public ExportSuccessAlertPresenter m_exportSuccessAlertPresenter;
				
	public override Place Place { get { return TransAccountScreen.PLACE; } }
	protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_TRANSFER_ACCOUNT; } }
	protected override bool DisplaysLogo { get { return true; } }
	
	// UI textString
	protected override void ScreenGoSetup()
	{
		m_view.Bkg.Hide(false);
		
		m_view.ImportLabel.Text = LStr.Get(LS_IMPORT_DESC);
		m_view.ImportButton.Text = LStr.Get(LS_BTN_IMPORT);

		m_view.ExportLabel.Text = LStr.Get(LS_EXPORT_DESC);
		m_view.ExportButton.Text = LStr.Get(LS_BTN_EXPORT);
	}
	
	protected override void ScreenGoLoaded() { }
	
	protected override void ScreenBind()
	{
		// register for account export error and success from service
		NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.TRANSFER_ACCOUNT_EXPORT_ERROR, ExportTransferFailed);
		NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.TRANSFER_ACCOUNT_EXPORT_SUCCESS, ExportTransferSuccess);

		// These delegates are cleared to null in ScreenUnbind, so the buttons stop reaching this
		// presenter once the screen is unbound.
		m_view.ImportButton.SetValueChangedDelegate(OnImportClicked);
		m_view.ExportButton.SetValueChangedDelegate(OnExportClicked);
	}
		
	protected override void ScreenUnbind()
	{
		// Removal uses the same notification ids and handler methods as ScreenBind; without it the
		// bus would keep calling this presenter after the screen is left.
		NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.TRANSFER_ACCOUNT_EXPORT_ERROR, ExportTransferFailed);
		NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.TRANSFER_ACCOUNT_EXPORT_SUCCESS, ExportTransferSuccess);

		m_view.ImportButton.SetValueChangedDelegate(null);
		m_view.ExportButton.SetValueChangedDelegate(null);

		// All three alerts are closed on unbind so that none stays open over the next screen.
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
		// No export starts here; the confirm alert takes over, and the outcome comes back through
		// the bus listeners registered in ScreenBind.
		m_exportConfirmAlertPresenter.Open();
	}

	private void ExportTransferSuccess(Notification n)
	{
		// The notification body carries the transfer code; the 'as' cast gives null if the body is
		// not a string.
		string transferCode = n.Body as string;
		
		ServiceLocator.Get.GetService<CyneVikModel>().Reload();
		m_exportSuccessAlertPresenter.Open(new TWSError(ErrorType.NO_ERROR, transferCode));
	}
	
	private void ExportTransferFailed(Notification n)
	{
		m_exportFailedAlertPresenter.Open();
	}
}
