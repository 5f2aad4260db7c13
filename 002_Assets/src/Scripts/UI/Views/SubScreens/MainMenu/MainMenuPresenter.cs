/*
 * Runs the main menu. It sets localized button captions and plays the normal background once
 * loaded. Button clicks go to navigation through AppController, to bus notifications for tutorial
 * and social gaming, or to quitting the app. The back and home buttons are hidden, and whether the
 * panel animates in is set from outside through AnimateIn.
 */
using UnityEngine;

public class MainMenuPresenter : SongMgmtScreenPresenter<DefaultModel, MainMenuView>
{
    public BackgroundPresenter m_backgroundPresenter;

    /// <summary>
    /// Localization keys for the button captions.
    /// </summary>
    private static string BTN_SINGLE_PLAYER = "onePlayer";
    private static string BTN_SONG_STORE    = "songStore";
    private static string BTN_HOW_TO_PLAY   = "howToPlay";
    private static string BTN_OPTIONS       = "options";
    private static string BTN_EXIT          = "exitgame";

    /// <summary>
    /// True by default; PanelAnimatesIn returns it, so a change applies the next time the base
    /// reads that property.
    /// </summary>
    private bool m_animateIn = true;

    public override Place Place { get { return MainMenuScreen.PLACE; } }
    
    public bool AnimateIn
    {
        get { return m_animateIn; }
        set { m_animateIn = value;  }
     }

    protected override bool PanelAnimatesIn { get { return m_animateIn;  } }
    protected override bool DisplaysBackButton { get { return false; } }
    protected override bool DisplaysHomeButton { get { return false; } }
    protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_MAIN_MENU; } }

    protected override void ScreenGoSetup()
    {
        // The social gaming button gets no caption here, only a click handler in ScreenBind.
        m_view.SinglePlayerButton.Text = LStr.Get(BTN_SINGLE_PLAYER);
        m_view.SongStoreButton.Text    = LStr.Get(BTN_SONG_STORE);
        m_view.OptionsButton.Text      = LStr.Get(BTN_OPTIONS);
        m_view.TutorialButton.Text     = LStr.Get(BTN_HOW_TO_PLAY);
        m_view.ExitButton.Text         = LStr.Get(BTN_EXIT);
    }

    protected override void ScreenGoLoaded()
    {
        m_backgroundPresenter.PlayBkgNormal();
    }

    protected override void ScreenBind()
    {
        // Each delegate set here is cleared in ScreenUnbind, so any added button needs a line in
        // both methods.
        m_view.SinglePlayerButton.SetValueChangedDelegate(OnSinglePlayerClicked);
        m_view.SongStoreButton.SetValueChangedDelegate(OnSongStoreClicked);
        m_view.OptionsButton.SetValueChangedDelegate(OnOptionsClicked);
        m_view.TutorialButton.SetValueChangedDelegate(OnTutorialClicked);
        m_view.SocialGamingButton.SetValueChangedDelegate(OnSocialGamingClicked);
        m_view.ExitButton.SetValueChangedDelegate(OnExitButtonClicked);
    }
    
    protected override void ScreenUnbind()
    {
        m_view.SinglePlayerButton.SetValueChangedDelegate(null);
        m_view.SongStoreButton.SetValueChangedDelegate(null);
        m_view.OptionsButton.SetValueChangedDelegate(null);
        m_view.TutorialButton.SetValueChangedDelegate(null);
        m_view.SocialGamingButton.SetValueChangedDelegate(null);
        m_view.ExitButton.SetValueChangedDelegate(null);
    }

    private void OnSinglePlayerClicked(IUIObject obj)
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(SongSelectionScreen.PLACE);
    }

    private void OnSongStoreClicked(IUIObject obj)
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(StoreScreen.PLACE);
    }

    private void OnOptionsClicked(IUIObject obj)
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace(OptionsScreen.PLACE);
    }
    
    private void OnTutorialClicked(IUIObject obj) {
        // Tutorial and social gaming are dispatched as notifications rather than navigated to, so
        // bus listeners decide the response.
        NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.MAIN_MENU_TUTORIAL);
    }
    
    private void OnSocialGamingClicked(IUIObject obj) {
        NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.MAIN_MENU_SOCIAL_GAMING);
    }

    private void OnExitButtonClicked(IUIObject obj) {
        // Application.Quit is ignored in the Unity editor, so there only the runInBackground
        // change takes effect.
        Application.runInBackground = false;
        Application.Quit();
    }
}
