/// <summary>
/// Runs the account-import screen: a text field, Cancel and Continue buttons, and success and
/// failure alerts. Continue hands the field's text to TransferAccountModel.ImportAccount. The
/// result comes back as an import success or error notification that opens the matching alert.
/// Cancel dispatches a back-button notification.
/// </summary>
public class DLTransAccountImportPresenter : 
	SongMgmtScreenPresenter< DefaultModel, TransAccountImportView >
{
    /// <summary>
    /// Placeholder text; the field is cleared on focus only while it still holds exactly this
    /// value.
    /// </summary>
    private const string DEFAULT_TEXT = "export code";
    private const string LS_TITLE = "PMTransferAccount";
	private const string LS_HEADER = "TAMImportYourAccountAlertTitle";
	private const string LS_CONTINUE_BUTTON = "TAIImportButton";
	private const string LS_MESSAGE = "TAIInstructions";
	
	#region Inspector Binds
	public ImportFailedAlertPresenter m_importFailedAlertPresenter;
	public ImportSuccessAlertPresenter m_importSuccessAlertPresenter;
	#endregion
	
	#region SongMgmtScreenPresenter Impl
    public override Place Place
    {
        get { return TransAccountImportScreen.PLACE; }
    }

    protected override int ScreenPanelIndex
    {
        get { return (int)ScreenPanelId.TRANSFER_ACCOUNT_IMPORT; }
    }

    protected override bool DisplaysLogo
    {
        get { return true; }
    }

    protected override void ScreenGoSetup()
    {
		m_view.Bkg.Hide( false );
        m_view.CancelButton.Text = LStr.Get( LStr.ALERT_CANCEL );
		m_view.ContinueButton.Text = "Continue";
		m_view.MessageLabel.Text = LStr.Get( LS_MESSAGE );
		m_view.HeaderLabel.Text = LStr.Get( LS_HEADER );
        m_view.TextField.Text = DEFAULT_TEXT;
        m_view.TextField.Hide(false);
	}
	
    protected override void ScreenGoLoaded()
    {
    }
	
	protected override void ScreenBind()
    {
		NotificationBus.Get.RegisterListener< LLNotifications >( LLNotifications.TRANSFER_ACCOUNT_IMPORT_ERROR, ImportTransferFailed );
    	NotificationBus.Get.RegisterListener< LLNotifications >( LLNotifications.TRANSFER_ACCOUNT_IMPORT_SUCCESS, ImportTransferSuccess );
    	m_view.TextField.SetFocusDelegate( OnTextFieldFocus );
    	m_view.CancelButton.SetValueChangedDelegate( OnCancelClicked );
    	m_view.ContinueButton.SetValueChangedDelegate( OnContinueClicked );
    }
	
	protected override void ScreenUnbind()
    {
		NotificationBus.Get.RemoveListener< LLNotifications >( LLNotifications.TRANSFER_ACCOUNT_IMPORT_ERROR, ImportTransferFailed );
    	NotificationBus.Get.RemoveListener< LLNotifications >( LLNotifications.TRANSFER_ACCOUNT_IMPORT_SUCCESS, ImportTransferSuccess );
    	m_view.CancelButton.SetValueChangedDelegate( null );
    	m_view.ContinueButton.SetValueChangedDelegate( null );
        m_view.TextField.SetFocusDelegate(null);
    	
    	m_importFailedAlertPresenter.Close();
    	m_importSuccessAlertPresenter.Close();
	}
	#endregion
	
	#region Event Handling
	private void ImportTransferSuccess( Notification n ) 
	{
		m_importSuccessAlertPresenter.Open();
	}
	
	private void ImportTransferFailed( Notification n ) 
	{
		// The error body must be a boxed int; it is sent on to the alert as the string form of
		// that number.
		int reason = (int)n.Body;
        m_importFailedAlertPresenter.Open(new TWSError(ErrorType.TRANSFER_ACCOUNT_IMPORT_ERROR, reason.ToString() ));
	}

	private void OnTextFieldFocus( UITextField textField )
	{
		// Text the user typed is kept on refocus; only the placeholder is cleared.
		if( m_view.TextField.Text == DEFAULT_TEXT )
		{
			m_view.TextField.Text = string.Empty;
		}
	}
	
	private void OnCancelClicked( IUIObject o )
	{
		NotificationBus.Get.Dispatch( LLNotifications.BACK_BUTTON );
	}
	
	private void OnContinueClicked( IUIObject o )
	{
        // The text is sent as it is, so it can still be the placeholder if the field was never
        // focused.
        ServiceLocator.Get.GetService<TransferAccountModel>().ImportAccount(m_view.TextField.Text);
	}
	#endregion
}
