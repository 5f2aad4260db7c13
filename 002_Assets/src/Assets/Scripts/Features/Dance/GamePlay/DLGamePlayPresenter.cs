/*
 * Runs one dance gameplay session. Go pulls the current song and gameplay data from the service
 * locator, initializes the model and audio, hands sub-models to the child presenters, subscribes
 * to kick-it-up events, and then calls ResetGame to set per-round state. Each Update frame
 * advances the model and then matches two move boards, active and on-deck, against the model's
 * ActiveMove and OnDeckMove. When the on-deck board becomes active it is reused; otherwise boards
 * are created or deleted through DLMoveViewFactory. Avatar animations are started with a speed
 * scaled to the song's BPM. Game over is caught in Update and handled once by DoGameOver, and
 * Unbind removes the subscriptions made by both Bind and Go.
 */
using System;
using UnityEngine;


/// <summary>
/// Go looks this component up at runtime and throws MissingComponentException if it is absent.
/// </summary>
[RequireComponent(typeof(DLMoveViewFactory))]
public class DLGamePlayPresenter : ScreenPresenter<DLGamePlayModel,DLGamePlayView>
{
    // --------------------------------------------------
    // CONSTANTS
    // --------------------------------------------------

    private static readonly float DEFAULT_ANIM_BPM = 90f;
    
    // --------------------------------------------------
    // MEMBERS
    // --------------------------------------------------

    public DLParkingLotEnvController m_envController;
    public DLKickItUpPresenter m_kickItUpPresenter;
    public DLMoveFeedbackRingPresenter m_moveFeedbackRingPresenter;
    public DLPauseMenuPresenter m_pauseMenuPresenter;
    public CyneVikPresenterComponent m_avatarPresenter;

    public UIPanelManager m_uiPanelManager;
    public DLLightsPresenter m_lightsPresenter;
    public WipeScreenEffect m_wipeScreenEffect;
    public bool m_showDebugHUD;
    public DLAudioSourceAudioPlayerModel m_audioPlayer;
    public DLScorePresenter m_scorePresenter;
    public DLScoreTallyPresenter m_scoreTallyPresenter;
    public DLMoveFeedbackTextFactory m_moveFeedbackTextFactory;
    public DLTutorialPresenter m_tutorialPresenter;

    public Transform m_moveFeedbackSpawn1;
    public Transform m_moveFeedbackSpawn2;
    
    public DLCameraController m_cameraController;    
    /// <summary>
    /// Model.PlayTime value that must be passed before a scored move may change the camera again;
    /// ResetGame sets it back to 0.
    /// </summary>
    private float m_nextPossibleCamChangeTime = 0f;
    
    /// <summary>
    /// Board for the upcoming move. Both move boards are released only through DeleteMove, and the
    /// field takes whatever the factory returns.
    /// </summary>
    private DLMovePresenter m_onDeckMovePresenter = null;
    private DLMovePresenter m_activeMovePresenter = null;
    /// <summary>
    /// Gates all of Update. Go and OnRestarted set it true; Unbind and the first game-over frame
    /// after play has started set it false.
    /// </summary>
    private bool m_active = false;
    /// <summary>
    /// Set at the end of every full active Update, so game over is handled only after at least one
    /// frame has run.
    /// </summary>
    private bool m_gameStarted = false;
    /// <summary>
    /// Beat at which a fail animation gives way to idle; -1 means no timeout is pending. StartMove
    /// resets it to -1.
    /// </summary>
    private int m_failUntilBeat = -1;
    
    private DLMoveViewFactory m_moveViewFactory;
    private CyneVikModel m_avatarModel;
    
    // --------------------------------------------------
    // PRESENTER
    // --------------------------------------------------
    
    public override DLGamePlayModel Model
    {
        // Resolved through the service locator on every access rather than cached.
        get { return ServiceLocator.Get.GetService<DLGamePlayModel>(); }
    }
    
    
    public override Place Place
    {
        get { return GamePlayScreen.PLACE; }
    }
    
    public override void Bind()
    {
        // The device back button goes through the same pause toggle as the on-screen pause button.
        NotificationBus.Get.RegisterListener(LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnAndroidPauseButton);
        m_view.PauseButton.SetValueChangedDelegate(OnPauseButtonClicked);
        Model.Paused += OnPaused;
        Model.Resumed += OnResumed;
        Model.Restarted += OnRestarted;
        Model.HasQuit += OnHasQuit;
        Model.ActiveMoveGestureScoreAdded += OnActiveMoveGestureScoreAdded;
        Model.MoveScoreAdded += OnActiveMoveScoreAdded;
        ServiceLocator.Get.GetService<AppController>().ApplicationUnpause += OnAppUnpause;
    }
    
    public override void Unbind()
    {
        NotificationBus.Get.RemoveListener(LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnAndroidPauseButton);
        Model.Paused -= OnPaused;
        Model.Resumed -= OnResumed;
        Model.Restarted -= OnRestarted;
        Model.HasQuit -= OnHasQuit;
        Model.ActiveMoveGestureScoreAdded -= OnActiveMoveGestureScoreAdded;
        Model.MoveScoreAdded -= OnActiveMoveScoreAdded;
        
        // These two handlers are added in Go, not in Bind, but both are removed here.
        Model.KickItUpModel.Failed -= OnFailed;
        Model.KickItUpModel.LevelIncreased -= OnPlayerKickedItUp;
        
        if (m_avatarModel != null)
        {
            m_avatarModel.AnimModel.StateUpdated -= OnAvatarAnimationStateUpdate;
        }
        
        if (m_avatarPresenter != null)
        {
            m_avatarPresenter.AvatarPresenter.Unbind();
        }
        
        m_view.PauseButton.SetValueChangedDelegate(null);

        m_pauseMenuPresenter.Unbind();
        m_lightsPresenter.Unbind();
        m_scorePresenter.Unbind();
        m_tutorialPresenter.Unbind();
        
        // Boards go back to the factory, so the scene holds no stale move views after leaving the
        // screen.
        m_onDeckMovePresenter = DeleteMove(m_onDeckMovePresenter);
        m_activeMovePresenter = DeleteMove(m_activeMovePresenter);
        
        m_audioPlayer.StopAudio();
        m_audioPlayer.SongClip = null;
        
        // Counterpart of the DLUIManager.GamePlayMode call in ResetGame.
        DLUIManager.MenuMode();

        ServiceLocator.Get.GetService<AppController>().ApplicationUnpause -= OnAppUnpause;
        
        m_active = false;
    }

    private void OnAndroidPauseButton(Notification n)
    {
        // The click handler ignores its argument, so null is passed.
        OnPauseButtonClicked(null);
    }

    private void OnPaused(object sender, EventArgs args)
    {
        if (m_avatarPresenter != null)
        {
            m_avatarModel.PauseAnimation();
        }
    }

    private void OnResumed(object sender, EventArgs args)
    {
        if (m_avatarPresenter != null)
        {
            m_avatarModel.ResumeAnimation();
        }
    }

    private void OnHasQuit(object sender, EventArgs args)
    {
        GoToPlace(MainMenuScreen.PLACE);
    }

    private void OnRestarted(object sender, EventArgs args)
    {
        ResetGame();
        StartMove("idle"); // must re-start so that it returns to idle if restarted from game over.
        // 0.3-second glow pulse marks the restart.
        m_wipeScreenEffect.WipeScreen(0.3f);
        m_active = true;
    }

    /// <summary>
    /// Shared by Go and OnRestarted. It discards both boards, clears the feedback rings, hides the
    /// score tally, cancels any fail timeout, resets the camera cooldown and puts the camera at
    /// position 0.
    /// </summary>
    private void ResetGame()
    {
        m_onDeckMovePresenter = DeleteMove(m_onDeckMovePresenter);
        m_activeMovePresenter = DeleteMove(m_activeMovePresenter);
        m_moveFeedbackRingPresenter.Model.ClearRings();
        m_scoreTallyPresenter.GoWith(Model);
        m_scoreTallyPresenter.ShowScreen(false);
        m_failUntilBeat = -1;
        m_nextPossibleCamChangeTime = 0f;
        m_view.PauseButton.Hide(false);
        m_scorePresenter.Hide(false);
        m_cameraController.GoToPos(0);

        if (Model.ShouldRunTutorial)
        {
            m_tutorialPresenter.Bind();
            m_tutorialPresenter.Go();
            // Cleared after the tutorial starts, so a later restart skips the tutorial and unbinds
            // it instead.
            Model.ShouldRunTutorial = false;
        }
        else
        {
            m_tutorialPresenter.Unbind();
        }

        DLUIManager.GamePlayMode();
    }
    
    private void OnActiveMoveGestureScoreAdded(object sender, DLGestureScoreEventArgs args)
    {
        // One ring is added per scored gesture. OnActiveMoveScoreAdded clears them all once the
        // whole move is scored.
        m_moveFeedbackRingPresenter.Model.AddRing(args.Result);
    }

    private DLMoveFeedbackText NewMoveFeedback()
    {
        DLMoveFeedbackText moveFeedback =  m_moveFeedbackTextFactory.GetInstance();
        // Feedback text objects are parented under this presenter's transform.
        moveFeedback.transform.parent = transform;
        return moveFeedback;
    }
    
    private void OnFailed(object sender, EventArgs args)
    {
        StartMove("fail");
        // The order matters because StartMove sets m_failUntilBeat to -1, so the timeout has to be
        // set afterwards. For example, a fail at beat 10 returns to idle once Update sees beat 12.
        m_failUntilBeat = Model.CurBeat+2;
    }
    
    private void OnPlayerKickedItUp(object sender, EventArgs args)
    {
        // Position 9 is also the camera position used for game over.
        m_cameraController.GoToPos(9);
    }
    
    private void OnActiveMoveScoreAdded(object sender, DLMoveScoreEventArgs args)
    {
        m_moveFeedbackRingPresenter.Model.ClearRings();
            
        // Floating text appears only for positive points: the points text drifts up and left from
        // the first spawn point, and the rating text drifts up and right from the second.
        if (args.Points > 0f)
        {
            DLMoveFeedbackText points = NewMoveFeedback();
            points.transform.position = m_moveFeedbackSpawn1.transform.position;
            points.SetText("+" + args.Points.ToString());
            points.Dir = new Vector3(-0.2f, 1f, 0f);
        
            DLMoveFeedbackText status = NewMoveFeedback();
            status.transform.position = m_moveFeedbackSpawn2.transform.position;
            status.SetText(DLGesturePresenterUtil.FeedbackTextFor(args.Result.ResultType));
            status.Dir = new Vector3(0.2f, 1f, 0f);
            
            points.RiseAndFade();
            status.RiseAndFade();
        }

        int kiuLevel = Model.KickItUpModel.KickItUpLevel;
        // The camera changes only while a kick-it-up level is active and the cooldown has passed.
        if (kiuLevel > 0 && Model.PlayTime > m_nextPossibleCamChangeTime)
        {
            // The camera alternates: from any other shot it goes back to 0, and from 0 it goes to
            // a random shot 1–7, since the integer Random.Range excludes its upper bound.
            if (m_cameraController.CurPos != 0) 
            {
                m_cameraController.GoToPos(0);
            }
            else {
                m_cameraController.GoToPos(UnityEngine.Random.Range(1, 8));
            }
            
            // The cooldown is 4 beats times clamp(4 − level, 1, 4). At 0.5 s per beat, level 1
            // gives 0.5×4×3 = 6 s, and level 3 or higher gives 2 s.
            m_nextPossibleCamChangeTime = Model.PlayTime + Model.BeatLenSecs*4*Mathf.Clamp(4-kiuLevel, 1, 4);
        }
    }
    
    private void OnAppUnpause(object sender, EventArgs args)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnAppUnpause");
        // When the app returns from the background, the game is paused with the OPTIONS pause
        // type, but only during live play that is not over.
        if (Model != null && Model.IsPlaying && !Model.DidGameOver)
        {
            Model.Pause(DLPauseType.OPTIONS);
        }
    }
    
    // --------------------------------------------------
    // API
    // --------------------------------------------------
    
    public override void Reset()
    {
        // Resets the child presenters. The tutorial presenter is reset in Go instead.
        base.Reset();
        m_pauseMenuPresenter.Reset();
        m_lightsPresenter.Reset();
        m_scorePresenter.Reset();
        m_scoreTallyPresenter.Reset();
        m_moveFeedbackRingPresenter.Reset();
        m_kickItUpPresenter.Reset();
    }
    
    public override void Go()
    {
        m_avatarModel = ServiceLocator.Get.GetService<CyneVikModel>();
        // This subscription is removed in Unbind only if m_avatarModel was set.
        m_avatarModel.AnimModel.StateUpdated += OnAvatarAnimationStateUpdate;

        DLAppGamePlayModel currentGamePlayModel = ServiceLocator.Get.GetService<DLAppGamePlayModel>();
        // Analytics event tagged with the song title and artist.
        string trackEvent = "Start: " + currentGamePlayModel.Song.Title + " - " + currentGamePlayModel.Song.Artist;
        ServiceLocator.Get.GetService<LocalyticsFacade>().TagEvent(trackEvent);

        m_uiPanelManager.BringInImmediate(1);
        
        // Lazy lookup: done once, then kept for later Go calls.
        if (m_moveViewFactory == null)
            m_moveViewFactory = GetComponent(typeof(DLMoveViewFactory)) as DLMoveViewFactory;
        
        if (m_moveViewFactory == null)
            throw new MissingComponentException("Game play presenter is missing required DLMoveViewFactory component");
        
        // Apply the feedback colors
        ServiceLocator.Get.GetService<DLFeedbackColorsConfig>().ApplyFeedbackColors();
        
        // The factory must be configured before Update asks it for move boards.
        m_moveViewFactory.ConfigureWith(currentGamePlayModel.GamePlayData);
        // The model receives the audio player before the clip is assigned and played on the next
        // lines.
        Model.Init(m_audioPlayer, currentGamePlayModel.Song, currentGamePlayModel.Score as DLScoreModel,
            ServiceLocator.Get.GetService<MySilverStarsModel>(), currentGamePlayModel.GamePlayData);
        m_audioPlayer.SongClip = currentGamePlayModel.Audio;
        m_audioPlayer.PlayAudio();
        m_pauseMenuPresenter.GoWith(Model);
        m_lightsPresenter.GoWith(new DLLightsModel(Model));
        m_moveFeedbackRingPresenter.GoWith(Model.MoveFeedbackRingModel);
        m_kickItUpPresenter.InitWith(Model.KickItUpModel);
        Model.KickItUpModel.LevelIncreased += OnPlayerKickedItUp;
        m_scorePresenter.GoWith(Model.ScoreModel);
        
        m_tutorialPresenter.Reset();
        // The model is assigned before ResetGame, which may Bind and start the tutorial.
        m_tutorialPresenter.Model = Model;
        
        ResetGame();
        
        Model.KickItUpModel.Failed += OnFailed;
        m_active = true;
    }
    
    private void OnPauseButtonClicked(IUIObject o)
    {
        Model.TogglePause();
    }
    
    /// <summary>
    /// Ends the round on screen: both boards are released, the pause button and score are hidden,
    /// and kick-it-up, the environment, the camera and the score tally switch to their game-over
    /// states.
    /// </summary>
    private void DoGameOver()
    {
        m_activeMovePresenter = DeleteMove(m_activeMovePresenter);
        m_onDeckMovePresenter = DeleteMove(m_onDeckMovePresenter);
        
        m_view.PauseButton.Hide(true);
        m_scorePresenter.Hide(true);
        m_kickItUpPresenter.ShowGameOver();
        
        m_envController.ShowGameOver();
        m_cameraController.GoToPos(9);
        m_scoreTallyPresenter.ShowScreen(true);

    }
    
    private void OnAvatarAnimationStateUpdate(object sender, EventArgs args)
    {
        // Each time the avatar reports the IDLE state, idle is replayed at song speed, which also
        // cancels any pending fail timeout.
        if (m_avatarModel != null && m_avatarModel.AnimModel.State == CyneVikAnimModel.AnimState.IDLE)
        {
            StartMove("idle");
        }
    }

    private void Update()
    {
        if (m_active && Model != null)
        {
            // We won't detect this until ~1 second after because we won't be able
            // to request a "KICK IT UP" challenge.
            if (Model.DidGameOver)
            {
                if (m_gameStarted)
                {
                    // Must make sure we go through the first update to run this code
                    m_active = false;
                    DoGameOver();
                }
                
                // Every game-over frame stops here, so nothing below runs; after DoGameOver,
                // m_active is false and Update does nothing at all.
                return;
            }
            
            // While paused, model time does not advance and the boards are not updated.
            if (Model.IsPaused) return;
            
            // The model advances first so that ActiveMove and OnDeckMove, read below, reflect this
            // frame.
            Model.UpdateForTime();
            
            // Editor-only debug keys: K accepts a kick-it-up challenge, F fills its progress, E
            // stops audio and ends the game, and S skips the move. The else-if chain handles at
            // most one key per frame.
            if (Application.isEditor)
            {
                if (Input.GetKeyUp(KeyCode.K))
                {
                    Debug.Log("[" + Time.time + "] " + GetType() + "::UpdateForTime() DEBUG KICK IT UP!");
                    Model.KickItUpModel.AcceptKickItUpChallenge();
                }
                else if (Input.GetKeyUp(KeyCode.F))
                {
                    Debug.Log("[" + Time.time + "] " + GetType() + "::UpdateForTime() DEBUG KICK IT UP PROGRESS!");
                    Model.KickItUpModel.FillProgess();
                }
                else if (Input.GetKeyUp(KeyCode.E))
                {
                    Model.StopAudio();
                    Model.EndGame();
                }
                else if (Input.GetKeyUp(KeyCode.S))
                {
                    Model.SkipMove();
                }
            }
            
            
            // Update debug HUD
            if (m_showDebugHUD)
            {
                m_view.BeatCountLabel.Text = Model.CurBeat.ToString();
            }

            DLMoveModel onDeckMoveModel = Model.OnDeckMove;
            DLMoveModel activeMoveModel = Model.ActiveMove;
            
            // Ensure that we have a move active.
            if (activeMoveModel != null)
            {
                // A new active move is detected by reference comparison with the model the board
                // was created for.
                if (m_activeMovePresenter == null || m_activeMovePresenter.MoveModel != activeMoveModel)
                {
                    // The old active board is released first. DeleteMove also detaches its
                    // PlayerTouchedMove handler.
                    m_activeMovePresenter = DeleteMove(m_activeMovePresenter);
                    
                    if (m_onDeckMovePresenter != null && m_onDeckMovePresenter.MoveModel == activeMoveModel)
                    {
                        // The player was never there... it became the next one, so just designate.
                        DesignateActive(m_onDeckMovePresenter);
                        // Cleared so the on-deck check below creates a fresh board for the next
                        // on-deck move.
                        m_onDeckMovePresenter = null;
                    }
                    else
                    {
                        // GoNewMoveBoard can return null; DesignateActive accepts that and leaves
                        // no active board.
                        DesignateActive(GoNewMoveBoard(activeMoveModel));
                    }
                    
                    // The avatar animation starts only when the active move changes, not on every
                    // frame.
                    StartMove(activeMoveModel.MoveAnimationName);
                }
            }
            else
            {
                m_activeMovePresenter = DeleteMove(m_activeMovePresenter);
            }
        
            // Ensure that we have an ondeck active
            if (onDeckMoveModel != null)
            {
              // The on-deck board is replaced only when the model's on-deck move differs by
              // reference.
              if (m_onDeckMovePresenter == null || m_onDeckMovePresenter.MoveModel != onDeckMoveModel)
              {
                        m_onDeckMovePresenter = DeleteMove(m_onDeckMovePresenter);
                        m_onDeckMovePresenter = GoNewMoveBoard(onDeckMoveModel);
                  }
            }
            else
            {
                    m_onDeckMovePresenter = DeleteMove(m_onDeckMovePresenter);
            }
            
            // The on-deck board updates before the active one each frame.
            if (m_onDeckMovePresenter != null)
            {
                m_onDeckMovePresenter.UpdateForTime();
            }
        
            if (m_activeMovePresenter != null)
            {
                m_activeMovePresenter.UpdateForTime();
            }
            
            m_kickItUpPresenter.UpdateForTime();
            
            // The check for a positive value skips the -1 "no timeout" value.
            if (m_failUntilBeat > 0 && Model.CurBeat >= m_failUntilBeat)
            {
                StartMove("idle");
            }
            
            m_gameStarted = true;
        }
    }
    
    /// <summary>
    /// Moves the PlayerTouchedMove subscription to the new board, so that only touches on the
    /// active move reset the model's inactivity timer.
    /// </summary>
    private void DesignateActive(DLMovePresenter newActiveMove)
    {
        if (m_activeMovePresenter != null)
        {
            m_activeMovePresenter.PlayerTouchedMove -= OnPlayerTouchedActiveMove;
        }
        
        if (newActiveMove != null)
        {
            newActiveMove.PlayerTouchedMove += OnPlayerTouchedActiveMove;
        }
        
        m_activeMovePresenter = newActiveMove;
    }

    private void StartMove(string name)
    {
        if (m_avatarModel != null) 
        {
            // Playback speed is BPM / 90, so 120 BPM plays at about 1.33×; the third argument is
            // passed as 0.4.
            m_avatarModel.PlayAnim(name, Model.BPM / DEFAULT_ANIM_BPM, 0.4f);
        }

        // Any new animation cancels a pending fail timeout.
        m_failUntilBeat = -1;
    }

    /// <summary>
    /// Detaches the touch handler and then hands the board to the factory. A null board is still
    /// passed on, and the factory's return value is what callers store back.
    /// </summary>
    private DLMovePresenter DeleteMove(DLMovePresenter p)
    {
        if (p != null)
        {
            p.PlayerTouchedMove -= OnPlayerTouchedActiveMove;
        }
        
        return m_moveViewFactory.DeleteMove(p);
    }

    private void OnPlayerTouchedActiveMove(object sender, EventArgs args)
    {
        Model.ResetInactiveTimer();
    }
    
    /// <summary>
    /// Asks the factory for the view matching the move's MoveId. It returns null when there is no
    /// view or the view has no presenter; otherwise the board is placed under the screen transform
    /// with identity rotation and unit scale, given the gesture layer, and initialized with the
    /// move.
    /// </summary>
    private DLMovePresenter GoNewMoveBoard(DLMoveModel model)
    {
        DLMoveView moveView = m_moveViewFactory.GetMove(model.MoveId);
        DLMovePresenter movePresenter = null;
        
        if (moveView != null)
        {
            movePresenter = moveView.MovePresenter;
            if (movePresenter != null)
            {
                movePresenter.GestureLayer = m_view.GestureLayer;
                movePresenter.transform.parent = m_view.ScreenTransform;
                movePresenter.transform.localRotation = Quaternion.identity;
                movePresenter.transform.localScale = Vector3.one;
                movePresenter.InitWith(model);
            }
        }
        
        return movePresenter;
    }
}
