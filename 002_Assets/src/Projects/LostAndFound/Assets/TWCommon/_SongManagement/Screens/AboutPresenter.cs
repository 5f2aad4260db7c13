/*
 * Runs the About screen of the song management menu. It labels four buttons and a version line,
 * and routes the buttons to the song credits, game credits, free player and contact flows. The
 * version text is built in ScreenGoSetup and kept in m_VersionFormat for the contact email.
 * Contact first checks for an email client, then runs a coroutine that checks the network, loads
 * the player's handle if needed and sends the email. ScreenUnbind clears the button delegates and
 * closes the no-email popup.
 */
#region Imports

using System.Collections;

#endregion

public class AboutPresenter : SongMgmtScreenPresenter<
    NoModel,
    AboutView>
{
	#region Inspector Properties

    /// <summary>
    /// Typed as MBPresenter; it is opened or closed only when it is a ModalAlertPopupPresenter, and
    /// otherwise those steps are skipped.
    /// </summary>
    public MBPresenter m_NoEmailPopup;
	
	#endregion

    #region Member

    /// <summary>
    /// Filled in ScreenGoSetup and reused by DoOpenEmail, so the email carries the same version
    /// text as the label.
    /// </summary>
    private string m_VersionFormat;

    #endregion
    
    private static string LS_BTN_SONG_CREDITS = "AMSongCreditsButton";
    private static string LS_BTN_GAME_CREDITS = "AMGameCreditsButton";
    private static string LS_BTN_FREE_PLAYER = "AMFreePlayerButton";
    private static string LS_BTN_CONTACT_US = "AMContactUsButton";

	#region MBPresenter
	
	public override Place Place
	{
		get { return AboutScreen.PLACE; }
	}
	#endregion

	#region AbstractPopupPresenter
	
	protected override int ScreenPanelIndex
	{
		get { return ScreenMenuManager.PANEL_ABOUT; }
	}

	protected override void ScreenGoSetup()
	{
        this.m_view.SongCreditsButton.Text = LStr.Get(LS_BTN_SONG_CREDITS);
        this.m_view.GameCreditsButton.Text = LStr.Get(LS_BTN_GAME_CREDITS);
        this.m_view.FreeMusicPlayerButton.Text = LStr.Get(LS_BTN_FREE_PLAYER);

        m_VersionFormat = LStr.Get("OMVersionLabelTitleFormat");
        // Each ReplaceFirst takes the next %@: the first receives the version name and the second
        // receives the literal "1".
        m_VersionFormat = TWUtils.ReplaceFirst(m_VersionFormat, "%@", ServiceLocator.Get.GetService<VersionService>().GetVersionName());
        m_VersionFormat = TWUtils.ReplaceFirst(m_VersionFormat, "%@", "1");
        this.m_view.VersionLabel.Text = m_VersionFormat;

        this.m_view.ContactUsButton.Text = LStr.Get(LS_BTN_CONTACT_US);
	}
	
	protected override void ScreenGoLoaded()
	{
		
	}

	protected override void ScreenBind()
	{
        this.m_view.FreeMusicPlayerButton.SetValueChangedDelegate(OnFreeMusicPlayerClicked);
        this.m_view.SongCreditsButton.SetValueChangedDelegate(OnSongCreditsClicked);
        this.m_view.GameCreditsButton.SetValueChangedDelegate(OnGameCreditsClicked);
        this.m_view.ContactUsButton.SetValueChangedDelegate(OnContactUsClicked);

	}
	
	protected override void ScreenUnbind()
	{
        this.m_view.FreeMusicPlayerButton.SetValueChangedDelegate(null);
        this.m_view.SongCreditsButton.SetValueChangedDelegate(null);
        this.m_view.GameCreditsButton.SetValueChangedDelegate(null);
        this.m_view.ContactUsButton.SetValueChangedDelegate(null);

        // Closing here keeps the no-email popup from staying up after the screen is unbound.
        if(this.m_NoEmailPopup is ModalAlertPopupPresenter)
        {
            (this.m_NoEmailPopup as ModalAlertPopupPresenter).Close();
        }
	}
    #endregion
	
	#region Button Handling
	
    private void OnFreeMusicPlayerClicked(IUIObject o)
    {
        GoToPlace(FreeMusicPlayerScreen.PLACE);
    }
    
    private void OnSongCreditsClicked(IUIObject o)
    {
        GoToPlace(SongCreditsSelectionScreen.PLACE);
    }
    
    private void OnGameCreditsClicked(IUIObject o)
    {
        GoToPlace(GameCreditsScreen.PLACE);
    }

    private void OnContactUsClicked(IUIObject o)
    {
        // First see if there is an email client set up on the device.
        if(!ServiceLocator.Get.GetService<EmailService>().IsEmailClientSetup())
        {
            if(this.m_NoEmailPopup is ModalAlertPopupPresenter)
            {
                (this.m_NoEmailPopup as ModalAlertPopupPresenter).Open();
            }
        }
        // There is an email client, so compose an email.
        else
        {
            StartCoroutine(DoOpenEmail());
        }
    }

    /// <summary>
    /// The network check comes before any loading; when it fails, only the inherited no-internet
    /// alert opens and no email is sent.
    /// </summary>
    private IEnumerator DoOpenEmail()
    {
        // Before opening email do a network check
        if(!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability())
        {
            (this.m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
        }
        else
        {
            HandleModel handleModel = ServiceLocator.Get.GetService<HandleModel>();
            // The handle model is loaded only when it is not already loaded, and the coroutine
            // waits for that load before reading the handle.
            if(!handleModel.IsLoaded)
            {
                yield return StartCoroutine(handleModel.LoadCoroutine());
            }
            // Falls back to "<unknown>" when the player has no handle, so the email is still sent.
            string handle = handleModel.HasHandle ? handleModel.Handle : "<unknown>";

            string product = ServiceLocator.Get.GetService<ProductInfoService>().GetProductName();
            ServiceLocator.Get.GetService<EmailService>().SendContactUsEmail(product, handle, m_VersionFormat);
        }
    }
    #endregion
}
