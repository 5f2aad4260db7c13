/*
 * Drives the options screen: it labels five buttons, wires them to navigation handlers, hides the
 * push-notification button and asks for the top banner ad. The Set Location and Transfer Account
 * handlers first run the network reachability check and open the inherited no-internet alert
 * instead of navigating when it fails; the other handlers go straight to their place. ScreenUnbind
 * clears all six delegates, so no handler runs after the screen is left.
 */
using UnityEngine;

public class DLOptionsPresenter : SongMgmtScreenPresenter<NoModel, DLOptionsView> 
{
    private const string LS_TITLE                = "OMTitle";
    private const string LS_BTN_LIBRARY          = "LMLibraryTitle";
    private const string LS_BTN_ABOUT            = "OMAbout";
    private const string LS_BTN_FAQ              = "OMFAQButton";
    private const string LS_BTN_SET_LOCATION     = "PMLocationBtn";
    private const string LS_BTN_TRANSACCOUNT     = "OMTransferAccount";
    
    public override Place Place
    {
        get
        {
            return OptionsScreen.PLACE;
        }
    }
    
    protected override int ScreenPanelIndex
    {
        get { return ScreenMenuManager.PANEL_OPTIONS; }
    }

    protected override bool DisplaysLogo 
    { 
        get { return false; }
    }  
    /// <summary>
    /// This screen asks for the top banner ad and does not show the logo.
    /// </summary>
    protected override bool DisplayTopBannerAd 
    { 
        get { return true; }
    }

    /// <summary>
    /// Button text is set from literal English strings here, not looked up through LStr.
    /// </summary>
    protected override void ScreenGoSetup() 
    {
        m_view.AvatarButton.Text = "Avatar";
        m_view.HighScoresButton.Text = "High Scores";
        m_view.SetLocationButton.Text = "Set Current Location";
        m_view.TransferAccountButton.Text = "Transfer Account";
        m_view.AboutButton.Text = "About";
    }

    protected override void ScreenGoLoaded() {}
    

    protected override void ScreenBind()
    {
        m_view.AvatarButton.SetValueChangedDelegate(OnAvatarClicked);
        m_view.HighScoresButton.SetValueChangedDelegate(OnHighScoresClicked);
        m_view.SetLocationButton.SetValueChangedDelegate(OnSetLocationClicked);
        m_view.TransferAccountButton.SetValueChangedDelegate(OnTransAccountClicked);
        m_view.AboutButton.SetValueChangedDelegate(OnAboutClicked);
        // The push-notification button is hidden during binding and gets no delegate; ScreenUnbind
        // still clears it along with the others.
        m_view.PushNotificationsButton.Hide(true);
    }
    
    protected override void ScreenUnbind()
    {
        m_view.AvatarButton.SetValueChangedDelegate(null);
        m_view.HighScoresButton.SetValueChangedDelegate(null);
        m_view.SetLocationButton.SetValueChangedDelegate(null);
        m_view.TransferAccountButton.SetValueChangedDelegate(null);
        m_view.AboutButton.SetValueChangedDelegate(null);
        m_view.PushNotificationsButton.SetValueChangedDelegate(null);
    }
    
    
    private void OnAvatarClicked(IUIObject o)
    {
        GoToPlace(DLAvatarCustomizationScreen.PLACE);
    }

    private void OnHighScoresClicked(IUIObject o)
    {
        GoToPlace(LeaderBoardSongSelectionScreen.PLACE);
    }
    
    
    /// <summary>
    /// Setting a location needs the network: if the reachability check fails, the no-internet alert
    /// opens and the screen stays where it is.
    /// </summary>
    private void OnSetLocationClicked(IUIObject o)
    {
        if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability()) 
        {
            (m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
        }
        else 
        {			
            GoToPlace(LocationScreen.PLACE);
        }
    }
    
    private void OnAboutClicked(IUIObject o)
    {
        GoToPlace(AboutScreen.PLACE);
    }
    
    /// <summary>
    /// Uses the same network check as OnSetLocationClicked but leads to the account transfer
    /// screen.
    /// </summary>
    private void OnTransAccountClicked(IUIObject o)
    {
        if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability()) 
        {
            (m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
        }
        else 
        {			
            GoToPlace(TransAccountScreen.PLACE);
        }
    }
    
    /// <summary>
    /// Flips push notifications from their current state in the receiver service and relabels the
    /// button, so the label shows the state after the click.
    /// </summary>
    private void OnPushNotificationClicked(IUIObject o)
    {
        if (ServiceLocator.Get.GetService<PushNotificationReceiverService>().ArePushNotificationsEnabled()) // enabled
        {
            // disable
            ServiceLocator.Get.GetService<PushNotificationReceiverService>().DisablePushNotifications();
            
            // toggle label
            m_view.PushNotificationsButton.Text = "Push Notifications: Off";
        }
        else // disabled
        {
            // enable
            ServiceLocator.Get.GetService<PushNotificationReceiverService>().EnablePushNotifications();
            
            // toggle label
            m_view.PushNotificationsButton.Text = "Push Notifications: On";
        }
    }
}
