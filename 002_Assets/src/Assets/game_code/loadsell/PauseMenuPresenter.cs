/*
 * Pause menu screen presenter, driven by the shared GamePlayModel service. Go labels the buttons
 * and the current song, brings in the menu panel, and opens the inactivity alert if the pause was
 * caused by idling. The buttons either dispatch notifications (resume, restart) or open child
 * popups (volume, exit confirmation). Unbind closes every child popup, dismisses the panel, clears
 * the button delegates and unpauses the model, so leaving the screen always resumes play state.
 */
using UnityEngine;


public class PauseMenuPresenter : ScreenPresenter<GamePlayModel, PauseMenuView>
{
    public UIPanelManager m_uiPanelManager;
    public ExitConfirmationAlertPresenter m_exitConfirmationAlertPresenter;
    public AreYouStillThereAlert m_areYouThereStillAlertPresenter;
    public VolumeControlsPresenter m_volumeControlsPresenter;

    private ModalAlertPopupView m_exitConfirmationPopup;

    private static string LS_HEADER = "PSTitle";
    private static string LS_BTN_RESUME = "PSResume";
    private static string LS_BTN_EXIT = "PSExit";
    private static string LS_BTN_RESTART = "PSRestart";
    private static string LS_BTN_VOLUME = "PSVolume";

    public override Place Place
    {
        get
        {
            return PauseMenuScreen.PLACE;
        }
    }

    public override GamePlayModel Model
    {
        get
        {
            // Looked up from the service locator on every access rather than cached, so each read
            // of Model in Go fetches it again.
            return ServiceLocator.Get.GetService<GamePlayModel>();
        }
    }

    public override void Go()
    {
        // Bkg returns null when the view has no speakers sprite placement, so the background is
        // optional.
        if (m_view.Bkg != null)
        {
            m_view.Bkg.Hide(false);
        }

        m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
        // Joins title and artist with a dash; for example, title "Song" and artist "Band" show
        // "Song - Band".
        m_view.SongAndArtistHeaderLabel.Text = Model.Song.Title + " - " + Model.Song.Artist;
        m_view.ResumeButton.Text = LStr.Get(LS_BTN_RESUME);
        m_view.RestartButton.Text = LStr.Get(LS_BTN_RESTART);
        m_view.VolumeButton.Text = LStr.Get(LS_BTN_VOLUME);
        m_view.ExitButton.Text = LStr.Get(LS_BTN_EXIT);

        m_uiPanelManager.BringInImmediate(1);

        // The inactivity alert is opened on top of the already shown menu, so both are visible
        // together.
        if (Model.IsPausedForInactivity)
        {
            m_areYouThereStillAlertPresenter.Open();
        }
    }

    public override void Bind()
    {
        m_view.ResumeButton.SetValueChangedDelegate(OnResumeButtonClicked);
        m_view.RestartButton.SetValueChangedDelegate(OnRestartButtonClicked);
        m_view.VolumeButton.SetValueChangedDelegate(OnVolumeClicked);
        m_view.ExitButton.SetValueChangedDelegate(OnExitClicked);
    }

    public override void Unbind()
    {
        // All three popups are closed first, so none stays on screen after the menu panel is
        // dismissed.
        m_exitConfirmationAlertPresenter.Close();
        m_volumeControlsPresenter.Close();
        m_areYouThereStillAlertPresenter.Close();

        m_uiPanelManager.DismissImmediate(UIPanelManager.MENU_DIRECTION.Forwards);

        m_view.ResumeButton.SetValueChangedDelegate(null);
        m_view.RestartButton.SetValueChangedDelegate(null);
        m_view.VolumeButton.SetValueChangedDelegate(null);
        m_view.ExitButton.SetValueChangedDelegate(null);

        // Unpausing here means any exit from the pause screen resumes the model, whichever button
        // caused it.
        ServiceLocator.Get.GetService<GamePlayModel>().Pause(false);
    }

    private void OnResumeButtonClicked(IUIObject o)
    {
        NotificationBus.Get.Dispatch(LLNotifications.RESUME_GAME);
    }

    private void OnRestartButtonClicked(IUIObject o)
    {
        NotificationBus.Get.Dispatch(LLNotifications.RESTART_GAME);
    }

    private void OnExitClicked(IUIObject o)
    {
        m_exitConfirmationAlertPresenter.Open();
    }

    private void OnVolumeClicked(IUIObject o)
    {
        m_volumeControlsPresenter.Open();
    }
}
