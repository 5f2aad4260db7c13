/*
 * Runs the gameplay scene's screens. It listens on the notification bus for pause, resume,
 * restart, exit and player-inactivity events, and switches between the gameplay place and the
 * pause menu place. Along the way it pauses, resumes or stops the song through the presenter
 * registered for the gameplay place. Bind and Unbind register and remove the same seven listeners,
 * so any new listener must be added to both. A pause that arrives before GoWithPresentersTo has
 * finished is recorded in m_pausePending instead of acting. m_ready marks that point and is
 * cleared again by Reset and Unbind.
 */
using UnityEngine;

public class GamePlayScreensPresenter : ScenePresenter<SimpleScreenSetModel, GamePlayScreensView>
{
    public static string ID = "game_play_screens";

    override public string Id
    {
        get { return ID; }
    }

    override protected Place DefaultPlace
    {
        get { return GamePlayScreen.PLACE; }
    }

    private SimpleScreenSetModel m_model;

    override public SimpleScreenSetModel Model
    {
        get {
            // The model is created on first access and then reused for the life of this presenter.
            if ( m_model == null )
            {
                m_model = new SimpleScreenSetModel();
            }
            return m_model;
        }
    }

    /// <summary>
    /// m_ready is true only between the end of GoWithPresentersTo and the next Reset or Unbind;
    /// PauseGame checks it to decide whether to act now or defer.
    /// </summary>
    private bool m_ready = false;
    /// <summary>
    /// Set by PauseGame while not ready and cleared once a pause is actually carried out.
    /// </summary>
    private bool m_pausePending = false;

    override public void Reset()
    {
        Debug.Log( "[" + Time.time + "] " + this.GetType() + "::Reset()" );
        base.Reset();
        // The modal alert has its own presenter, which is reset, bound, started and unbound
        // alongside this one.
        m_view.ModalAlertView.Presenter.Reset();
        m_ready = false;
    }

    public override void Bind()
    {
        m_view.ModalAlertView.Presenter.Bind();

        NotificationBus.Get.RegisterListener<LLNotifications>( LLNotifications.PAUSE_GAME, OnPauseGame );
        // The device back and menu buttons are routed to the same handler as an explicit pause
        // request.
        NotificationBus.Get.RegisterListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnPauseGame );
        NotificationBus.Get.RegisterListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_MENU_DOWN, OnPauseGame );
        NotificationBus.Get.RegisterListener<LLNotifications>( LLNotifications.RESUME_GAME, OnResumeGame );
        NotificationBus.Get.RegisterListener<LLNotifications>( LLNotifications.RESTART_GAME, OnRestartGame );
        NotificationBus.Get.RegisterListener<LLNotifications>( LLNotifications.EXIT_GAME, OnExitGame );
        NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.PAUSE_GAME_PLAYER_INACTIVE, OnPlayerInactive);
    }

    override public void Unbind()
    {
        base.Unbind();
        m_ready = false;
        m_view.ModalAlertView.Presenter.Unbind();

        NotificationBus.Get.RemoveListener<LLNotifications>( LLNotifications.PAUSE_GAME, OnPauseGame );
        NotificationBus.Get.RemoveListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnPauseGame );
        NotificationBus.Get.RemoveListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_MENU_DOWN, OnPauseGame );
        NotificationBus.Get.RemoveListener<LLNotifications>( LLNotifications.RESUME_GAME, OnResumeGame );
        NotificationBus.Get.RemoveListener<LLNotifications>( LLNotifications.RESTART_GAME, OnRestartGame );
        NotificationBus.Get.RemoveListener<LLNotifications>( LLNotifications.EXIT_GAME, OnExitGame );
        NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.PAUSE_GAME_PLAYER_INACTIVE, OnPlayerInactive);
    }

    override protected void GoWithPresentersTo( Place place )
    {
        m_view.ModalAlertView.Presenter.Go();

        // When a pause was requested early, the requested place change is skipped and PauseGame is
        // called instead.
        if (m_pausePending == true)
        {
            PauseGame();
        }
        else
        {
            this.ChangePlace (place, true);
        }

        // Readiness is set only after the branch above, so only pause requests arriving from here
        // on take the immediate path in PauseGame.
        m_ready = true;
    }

    public void OnApplicationPause(bool pause)
    {
        Debug.Log ("[" + Time.time + "] GamePlayScreensPresenter::OnApplicationPause: " + pause);
        // The pause argument is ignored, so both pausing and resuming the application lead to
        // PauseGame.
        PauseGame();
    }

    private void OnPauseGame( Notification n )
    {
        PauseGame();
    }

    /// <summary>
    /// When ready, it pauses the model and the song and shows the pause menu; otherwise it only
    /// remembers the request for GoWithPresentersTo.
    /// </summary>
    private void PauseGame()
    {
        if (m_ready == true)
        {
            GamePlayModel playModel = ServiceLocator.Get.GetService<GamePlayModel>();
            playModel.Pause(true);

            GamePlayPresenter.PauseSong();

            this.ChangePlace( PauseMenuScreen.PLACE, true );

            m_pausePending = false;
        }
        else
        {
            m_pausePending = true;
        }
    }

    /// <summary>
    /// Unlike PauseGame, this skips the readiness check and calls PauseForInactivity rather than
    /// Pause(true).
    /// </summary>
    private void OnPlayerInactive(Notification n)
    {
        ServiceLocator.Get.GetService<GamePlayModel>().PauseForInactivity();
        GamePlayPresenter.PauseSong();
        this.ChangePlace( PauseMenuScreen.PLACE, true );
    }

    public void OnResumeGame( Notification n )
    {
        ServiceLocator.Get.GetService<GamePlayModel>().Pause(false);
        // The song is resumed rather than stopped, and then the gameplay place is shown again.
        GamePlayPresenter.ResumeSong();

        this.ChangePlace( GamePlayScreen.PLACE, true );
    }

    public void OnRestartGame( Notification n )
    {
        ServiceLocator.Get.GetService<GamePlayModel>().Pause(false);
        // Stops the song instead of resuming it, then returns to the gameplay place with the model
        // unpaused.
        GamePlayPresenter.StopSong();

        this.ChangePlace( GamePlayScreen.PLACE, true );
    }

    public void OnExitGame( Notification n )
    {
        // No place change happens here; leaving the scene is handed to MainAppPresenter after the
        // song is stopped.
        GamePlayPresenter.StopSong();

        ServiceLocator.Get.GetService<MainAppPresenter>().LaunchSongSelection();
    }

    private GamePlayPresenter GamePlayPresenter
    {
        get
        {
            // This is looked up on every access, and the as-cast yields null if the presenter for
            // that place is of another type.
            return GetPresenterForPlace( GamePlayScreen.PLACE ) as GamePlayPresenter;
        }
    }
}
