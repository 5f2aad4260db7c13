/*
 * Drives the main menu screen: it labels and wires the navigation buttons, can expose three debug
 * buttons for the daily bonus and currency, and moves the Exit button into the row of the hidden
 * More Games button. ScreenGoSetup sets text and layout. ScreenBind and ScreenUnbind attach and
 * clear the click delegates. ScreenGoLoaded requests a review prompt and asks the daily bonus
 * popup to open. Each navigation handler calls GoToPlace with the destination screen's place.
 */
using UnityEngine;

public class DLMainMenuPresenter : SongMgmtScreenPresenter<NoModel, DLMainMenuView> 
{
    /// <summary>
    /// Popup that ScreenGoLoaded asks to open on every load; it must be assigned in the scene, or
    /// that call throws.
    /// </summary>
    public DailyBonusPopupPresenter m_DailyBonusPopupPresenter;
    /// <summary>
    /// When true, the Next Day, Reset Day and cheat buttons are labelled and wired; when false they
    /// are blanked, hidden and given null delegates. ScreenGoSetup and ScreenBind both read it, so
    /// it has to be set before the screen is set up.
    /// </summary>
    public bool m_DailyBonusDebugButtonsMustBeFalseInLive = false;
    /// <summary>
    /// Alert opened by OnMoreGamesButton when the reachability check fails; it is cast to
    /// ModalAlertPopupPresenter before Open is called.
    /// </summary>
    public MBPresenter m_loadFailedNoInternetMoreGamesAlertPresenter;
		
    public override Place Place 
    {
        get
        {
            return MainMenuScreen.PLACE;
        }
    }
		
    protected override int ScreenPanelIndex
    {
        get { return ScreenMenuManager.PANEL_MAIN_MENU; }
    }

    protected override void ScreenGoSetup() 
    {
        m_view.QuickPlayButton.Text    = "Play Now";
        m_view.SongsButton.Text        = "Songs";
        m_view.ClothesButton.Text      = "Gear";
        m_view.OptionsButton.Text      = "Options";
        
        // Debug buttons get labels only when the flag is on; otherwise their text is cleared and
        // they are hidden, so nothing shows for them in the menu.
        if (m_DailyBonusDebugButtonsMustBeFalseInLive)
        {
            m_view.NextDayButton.Text      = "Next Day";
            m_view.ResetDayButton.Text     = "Reset Day";
            m_view.GoldNotesCheatButton.Text = "GN Cheat";
        }
        else 
        {
            m_view.NextDayButton.Text = string.Empty;
            m_view.NextDayButton.Hide(true);
            m_view.ResetDayButton.Text = string.Empty;
            m_view.ResetDayButton.Hide(true);
            m_view.GoldNotesCheatButton.Text = string.Empty;
            m_view.GoldNotesCheatButton.Hide(true);
        }
        
        m_view.ExitButton.Text         = "Exit";
		
        // Exit takes the More Games button's y and z but keeps its own x, and More Games is then
        // hidden, so Exit fills the freed row. Example: More Games at (0, -2, 0) and Exit at (3,
        // -4, 0) puts Exit at (3, -2, 0).
        Vector3 MoreGamesButtonPosition = m_view.MoreGamesButton.transform.position;
        MoreGamesButtonPosition.x = m_view.ExitButton.transform.position.x;
        m_view.ExitButton.transform.position = MoreGamesButtonPosition;
        m_view.MoreGamesButton.Hide(true);
    }

    /// <summary>
    /// Shows the platform review request with the limits given below, then asks the daily bonus
    /// popup to open.
    /// </summary>
    protected override void ScreenGoLoaded() 
    {
        // Open the request for rating dialog
        EtceteraAndroid.askForReview( 
               5, 		// minimum days until first ask
               48, 		// minimum hours between asking user
               48, 		// minimum days between asking user
               "Dance Legend", 								 
               "Share your opinion about Dance Legend", 
               "com.quavovel.games.android.dancelegend" ); 
        // This runs on every load of the menu; whether the popup actually appears is decided by
        // OpenIfFirstOfDay.
        m_DailyBonusPopupPresenter.OpenIfFirstOfDay();
    }
    
    protected override void ScreenBind() 
    {
        m_view.QuickPlayButton.SetValueChangedDelegate(OnQuickPlayButtonClicked);
        m_view.SongsButton.SetValueChangedDelegate(OnSongsButtonClicked);
        m_view.ClothesButton.SetValueChangedDelegate(OnClothesButtonClicked);
        m_view.OptionsButton.SetValueChangedDelegate(OnOptionsButtonClicked);
        
        // Debug delegates are wired under the same flag that showed the buttons in ScreenGoSetup;
        // otherwise they are set to null, so a hidden button cannot reach a handler.
        if (m_DailyBonusDebugButtonsMustBeFalseInLive)
        {
            m_view.NextDayButton.SetValueChangedDelegate(OnNextDayButtonClicked);
            m_view.ResetDayButton.SetValueChangedDelegate(OnResetDayButtonClicked);
            m_view.GoldNotesCheatButton.SetValueChangedDelegate(OnGoldNotesCheatButtonClicked);
        }
        else
        {
            m_view.NextDayButton.SetValueChangedDelegate(null);
            m_view.ResetDayButton.SetValueChangedDelegate(null);
            m_view.GoldNotesCheatButton.SetValueChangedDelegate(null);
        }
        
        m_view.ExitButton.SetValueChangedDelegate(OnExitButtonClicked);
    }

    /// <summary>
    /// Clears every delegate, including the debug ones whether or not they were wired, so no
    /// handler runs after the screen is left.
    /// </summary>
    protected override void ScreenUnbind() 
    {
        m_view.QuickPlayButton.SetValueChangedDelegate(null);
        m_view.SongsButton.SetValueChangedDelegate(null);
        m_view.ClothesButton.SetValueChangedDelegate(null);
        m_view.OptionsButton.SetValueChangedDelegate(null);

        m_view.NextDayButton.SetValueChangedDelegate(null);
        m_view.ResetDayButton.SetValueChangedDelegate(null);
        m_view.GoldNotesCheatButton.SetValueChangedDelegate(null);
        
        m_view.ExitButton.SetValueChangedDelegate(null);
    }

    /// <summary>
    /// No back or home button appears on this screen, but the logo does.
    /// </summary>
    protected override bool DisplaysBackButton
    {
        get { return false; }
    }

    protected override bool DisplaysHomeButton
    { 
        get { return false; }
    }
    protected override bool DisplaysLogo
    { get { return true; } }

    private void OnQuickPlayButtonClicked(IUIObject o) 
    {
        GoToPlace(SongSelectionScreen.PLACE);
    }
	
    private void OnSongsButtonClicked(IUIObject o) 
    {
        GoToPlace(StoreScreen.PLACE);
    }

    private void OnClothesButtonClicked(IUIObject o) 
    {
        GoToPlace(DLAvatarClosetPlace.PLACE);
    }

    private void OnOptionsButtonClicked(IUIObject o) 
    {
        GoToPlace(OptionsScreen.PLACE);
    }
	
    /// <summary>
    /// Opens the no-internet alert when the reachability check returns false; otherwise it asks the
    /// more-games service to show its listing.
    /// </summary>
    private void OnMoreGamesButton(IUIObject o) 
    {
        if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability()) 
        {
            (m_loadFailedNoInternetMoreGamesAlertPresenter as ModalAlertPopupPresenter).Open();
        }
        else 
        {			
            // Play HAVEN
            ServiceLocator.Get.GetService<PlayHavenService>().MoreGames();
        }
    }
		
    private void OnExitButtonClicked(IUIObject o) 
    {
        Application.Quit();
    }
    
    /// <summary>
    /// Passes true to SetLastVisitedDate, whereas the Next Day handler passes false; how each value
    /// changes the stored date is up to DailyBonusPopupModel.
    /// </summary>
    private void OnResetDayButtonClicked(IUIObject o)
    {
        DailyBonusPopupModel model = ServiceLocator.Get.GetService<DailyBonusPopupModel>();
        model.SetLastVisitedDate(true);
    }

    private void OnNextDayButtonClicked(IUIObject o)
    {
        DailyBonusPopupModel model = ServiceLocator.Get.GetService<DailyBonusPopupModel>();
        model.SetLastVisitedDate(false);
    }
    
    /// <summary>
    /// Adds 160 gold notes to the player's balance on each tap.
    /// </summary>
    private void OnGoldNotesCheatButtonClicked(IUIObject o)
    {
        ServiceLocator.Get.GetService<MyGoldNotesModel>().AddQty(160);
    }
}
