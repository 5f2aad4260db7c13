/*
 * Runs one play of a song. Init wires in the audio player, score and gameplay data, builds the
 * beat-time, choreography-builder, kick-it-up and feedback-ring models, then resets state. Each
 * frame, UpdateForTime checks for song end, pause and inactivity, then asks the choreography which
 * moves are active and on deck at the current kick-it-up level. When the active move changes,
 * score subscriptions move from the old move to the new one. Scored iterations return through
 * HandleMoveResult, which adds points and raises MoveScoreAdded. Pause, Resume, Restart and
 * EndGame drive the audio player and raise events for listeners.
 */
using System;
using UnityEngine;

public class DLGamePlayModel : Model
{
	/// <summary>
	/// PlayerPrefs key whose presence marks the tutorial as already run.
	/// </summary>
	private static readonly string DL_HAS_RUN_TUTORIAL = "_dl_has_run_tutorial";
	private static float MAX_INACTIVE_TIME = 45; // amount of time that the player can be inactive before going into the pause screen.

	private SongModel m_songModel = null;
	/// <summary>
	/// Reset to -1 by ResetGame, which lets every move pass the floor check in UpdateActiveMove.
	/// </summary>
	private int m_firstActiveLevelIndex = -1; //index of level that we forced the player to kick it up to as the min level.
	private float m_lastActivePlayTime = 0; //last play time the player did something... basically these are the gameplay start points.
	private DLChoreographyBuilder m_timelineBuilder;
	private bool m_didGameOver = false;

	// booleans for persistent game state vars.
	public bool ShouldRunTutorial{ get{ return !PlayerPrefs.HasKey( DL_HAS_RUN_TUTORIAL ); }
		// Reads true while the key is absent; setting true deletes the key so the tutorial runs
		// again, and setting false stores 1 to mark it done.
		set{ if ( value ){ PlayerPrefs.DeleteKey( DL_HAS_RUN_TUTORIAL ); } else { PlayerPrefs.SetInt(DL_HAS_RUN_TUTORIAL, 1); } } }
	
	private DLAudioPlayerModel m_audioPlayer;

	private DLMoveRef m_onDeckMove = null;
	public DLMoveModel OnDeckMove { get{ return m_choreography.GetMove(m_onDeckMove); } }

	private DLMoveRef m_activeMove = null;
	public DLMoveModel ActiveMove { get{ return m_choreography.GetMove(m_activeMove); } }

	public DLMoveFeedbackRingModel MoveFeedbackRingModel{ get{ return m_moveFeedbackModel; } } 

	private DLChoreography m_choreography; 

	public DLKickItUpModel KickItUpModel{ get{ return m_kickItUpModel; } } 
	public DLBeatTimeModel BeatTimeModel{ get{ return m_beatTimeModel; } } 

	public SongModel Song { get{ return m_songModel; } }
	
	public bool DidGameOver{ get{ return m_didGameOver; } }
	/// <summary>
	/// Also true once the current beat passes the last playable beat, even if audio is still
	/// running.
	/// </summary>
	public bool IsSongComplete{ get{ return m_audioPlayer.IsSongComplete || AfterLastPlayableBeat( CurBeat); } }
	public bool IsPlaying{ get{ return m_audioPlayer.IsPlaying; } }
	public bool IsAudioPlaying{ get{ return m_audioPlayer.IsAudioPlaying; } }
	
	// Expose some of the beat model stuff from here for external consumers.
	public float BeatLenSecs{ get{ return m_beatTimeModel.BeatLenSecs; } }
	public int CurBeat{ get{ return m_beatTimeModel.CurBeat; } }
	public float BeatStartTime( float beatNum ){ return m_beatTimeModel.BeatStartTime( beatNum ); }
	public float BeatPerfectTime( float beatNum ){ return m_beatTimeModel.BeatPerfectTime( beatNum ); }
	public float BeatEndTime( float beatNum ){ return m_beatTimeModel.BeatEndTime( beatNum ); }
	public float TimeToNextBeatSecs{ get{ return m_beatTimeModel.TimeToNextBeatSecs; } }
	public float BPM{ get{ return m_beatTimeModel.BPM; } }
	public float PlayTime{ get{ return m_beatTimeModel.PlayTime; } }
	public float NonAbsBeatPctOff{ get{ return m_beatTimeModel.NonAbsBeatPctOff; } }
	public float BeatPctOff{ get{ return m_beatTimeModel.BeatPctOff; } }

	private DLScoreModel m_scoreModel = null;
	private DLKickItUpModel m_kickItUpModel = null; 
	private DLBeatTimeModel m_beatTimeModel = null; 
	private DLSongGamePlayData m_gamePlayData = null; 

	/// <summary>
	/// Only GOOD and PERFECT earn points, scaled by timing error and the kick-it-up multiplier. For
	/// example, AdjustedPctOff 0.2 gives ceil(0.8 * 50) = 40, and multiplier 2 makes 80. Other
	/// results score 0, but the event still fires.
	/// </summary>
	public void HandleMoveResult( string moveId, int moveItr, DLResult result )
	{
		int points = 0;

		if ( result.ResultType == DLResultType.GOOD || result.ResultType == DLResultType.PERFECT )
		{
			points = Mathf.CeilToInt( (1 - result.AdjustedPctOff) * 50 );
			points *= m_kickItUpModel.ScoreMultiplier;
			m_scoreModel.Points += points;
		}

		if ( MoveScoreAdded != null )
		{
			MoveScoreAdded( this, new DLMoveScoreEventArgs( moveId, moveItr, result, points ) );
		}
	}

	public int Score{ get{ return m_scoreModel.Points; } }
	public DLScoreModel ScoreModel{ get{ return m_scoreModel; } }

	/// <summary>
	/// Any state other than PLAYING or PAUSED is ignored.
	/// </summary>
	public void TogglePause()
	{
		if ( m_audioPlayer.State == DLAudioPlayerState.PLAYING )
		{
			Pause( DLPauseType.OPTIONS );
		}
		else if ( m_audioPlayer.State == DLAudioPlayerState.PAUSED )
		{
			Resume();
		}
	}

	public void ShowTutorial()
	{
		Pause( DLPauseType.TUTORIAL );
	}

	/// <summary>
	/// After game over, audio is not paused and no Paused event fires.
	/// </summary>
	public void Pause( DLPauseType type )
	{
		Debug.Log( "[" + Time.time + "] " + GetType() + "::Pause " + type + ", didGameOver=" + DidGameOver );
		if ( !DidGameOver ) 
		{
			m_audioPlayer.PauseAudio( true );
			if ( Paused != null )
			{
				Paused( this, new DLPauseEventArgs( type ) );
			}
		}
	}

	/// <summary>
	/// Seeks the audio to the on-deck move's start time; the next UpdateForTime then picks it up as
	/// active.
	/// </summary>
	public void SkipMove()
	{	
		DLMoveModel move = OnDeckMove;
		if ( move != null )
		{
			m_audioPlayer.PlayTime = move.MoveStartTime;
		}
	}

	public void StopAudio()
	{
		m_audioPlayer.StopAudio();
	}
	
	public void Quit()
	{
		if ( HasQuit != null )
		{
			HasQuit( this, EventArgs.Empty );
		}
	}

	public event EventHandler HasQuit;

	public event DLPauseEventHandler Paused;

	public void Resume()
	{
        // Restarting the inactivity window here means another INACTIVE pause needs a full
        // MAX_INACTIVE_TIME of play after resuming.
        ResetInactiveTimer();
		m_audioPlayer.PauseAudio( false );
		if ( Resumed != null )
		{
			Resumed( this, EventArgs.Empty );
		}
	}

	public event EventHandler Resumed;

	public void RunTutorial() 
	{ 
		// Clears the has-run flag first so the restarted play sees ShouldRunTutorial as true.
		ShouldRunTutorial = true;
		Restart();
	}

	public void Restart() 
	{
		m_audioPlayer.RestartAudio(); 
		// Runs after the audio restart so ResetInactiveTimer inside ResetGame reads the restarted
		// play time.
		ResetGame(); 
		if ( Restarted != null )
		{	
			Restarted( this, EventArgs.Empty );
		}
	}
	public event EventHandler Restarted; 

	/// <summary>
	/// Order matters: the beat-time model needs the audio player and gameplay data, and the
	/// choreography builder needs the beat-time model. ResetGame uses the builder, score,
	/// kick-it-up and feedback models, so it runs after they exist. m_init is set last, so
	/// UpdateForTime stays idle until setup is complete.
	/// </summary>
	public void Init( DLAudioPlayerModel audioPlayer, SongModel songModel, DLScoreModel scoreModel, MySilverStarsModel silverStarsModel, DLSongGamePlayData gpData )
	{
		m_audioPlayer = audioPlayer;
		m_songModel = songModel;
		scoreModel.InitWith( silverStarsModel );
		audioPlayer.Volume = ServiceLocator.Get.GetService<VolumeModel>().Volume;
		m_scoreModel = scoreModel;
		m_gamePlayData = gpData;
		m_beatTimeModel = new DLBeatTimeModel( audioPlayer, m_gamePlayData.BPM, m_gamePlayData.FirstBeatOff );
		m_timelineBuilder = new DLChoreographyBuilder( gpData, m_beatTimeModel );
		m_kickItUpModel = new DLKickItUpModel( this );
		m_moveFeedbackModel = new DLMoveFeedbackRingModel();

		ResetGame();
		m_init = true;
	}

	/// <summary>
	/// A NumPlayableBeats of 0 or less disables the limit; with 64, beat 65 counts as after.
	/// </summary>
	private bool AfterLastPlayableBeat( int beat ) { return m_gamePlayData.NumPlayableBeats > 0 && beat > m_gamePlayData.NumPlayableBeats; }

	private void ResetGame()
	{
		// Replaces the choreography with a newly built timeline on every reset or restart.
		m_choreography = m_timelineBuilder.BuildTimeline();
		m_choreography.InitAll();

		m_scoreModel.Points = 0;
		m_scoreModel.HighestLevel = 1;
		m_onDeckMove = null;
		m_activeMove = null;
		m_firstActiveLevelIndex = -1;
		m_didGameOver = false;
		m_kickItUpModel.Reset();
		m_moveFeedbackModel.ClearRings();

		ResetInactiveTimer();
	}

	public bool IsPaused{ get{ return m_audioPlayer.State == DLAudioPlayerState.PAUSED; } }

	public void UpdateForTime()
	{
		// The end check comes before the pause check, so a finished song ends the game even while
		// paused.
		if ( !m_init || m_didGameOver ) { return; }
		if ( m_audioPlayer.IsSongComplete || AfterLastPlayableBeat( CurBeat ) ) { EndGame(); return; }
		if ( IsPaused ) { return; }

		float t = PlayTime;	//cache this.

		// For example, last activity at 10s and play time 55.1s gives 45.1 > 45, so play pauses as
		// INACTIVE. Later frames return early at the IsPaused check until Resume resets the timer.
		if ( (t - m_lastActivePlayTime) > MAX_INACTIVE_TIME ) //player hasn't done anything for longer than the allowed inactive time... 
		{
			Pause( DLPauseType.INACTIVE );
		}

		DLMoveRef activeRef = null;
		DLMoveRef onDeckRef = null;
		// Looks moves up at the current kick-it-up level, so a level change is reflected on the
		// next update.
		m_choreography.ActiveAndOnDeckMovesAt( t, m_kickItUpModel.KickItUpLevel, out activeRef, out onDeckRef );
		
		UpdateActiveMove( activeRef );
		UpdateOnDeckMove( onDeckRef );
	}

	private void UpdateOnDeckMove( DLMoveRef onDeckMoveRef )
	{
		// Only a non-null reference that differs from the current one counts as new; a null
		// reference never raises NewMoveOnDeck.
		bool didSetOnDeckMove = onDeckMoveRef != null && ( m_onDeckMove == null || !onDeckMoveRef.Equals( m_onDeckMove ) );
		m_onDeckMove = onDeckMoveRef;
		// A move that starts after the last playable beat is never kept on deck.
		if ( OnDeckMove != null && AfterLastPlayableBeat( OnDeckMove.MoveStartsOnBeat ) ) { m_onDeckMove = null; }
		if ( didSetOnDeckMove ) { Dispatch( NewMoveOnDeck ); }
	}

	public void EndGame()
	{ 
		// Guarded so AwardCred and GameCompleted happen once per play; ResetGame clears the flag.
		if ( !m_didGameOver )
		{	
			m_activeMove = null;
			m_onDeckMove = null;
			m_didGameOver = true;
			ScoreModel.AwardCred(); 
			if ( GameCompleted != null )
			{
				GameCompleted( this, EventArgs.Empty );
			}
		}
	}
	public event EventHandler GameCompleted; 

	/// <summary>
	/// Does not change the level itself; UpdateForTime reads it from m_kickItUpModel. This method
	/// clears feedback rings and the active move at the target level. It also clears the on-deck
	/// move when it starts within 2 beats: at beat 10, a move on beat 12 is cleared and one on beat
	/// 13 is kept.
	/// </summary>
	public void KickItUpTo( int level )
	{
		DLMoveRef activeRef = null;
		DLMoveRef onDeckRef = null;
		m_choreography.ActiveAndOnDeckMovesAt( PlayTime, level, out activeRef, out onDeckRef );

		m_moveFeedbackModel.ClearRings();
		if ( activeRef != null && activeRef.Index >= 0 ) { m_choreography.ClearMove( activeRef ); }
		DLMoveModel onDeckMove = m_choreography.GetMove( onDeckRef );
		if ( onDeckMove != null && onDeckMove.MoveStartsOnBeat - CurBeat <= 2 ) { m_choreography.ClearMove( onDeckRef ); }
	}
	
	public event EventHandler NewMoveOnDeck;
	public event EventHandler NewMoveActive;

	public void ResetInactiveTimer()
	{
		m_lastActivePlayTime = PlayTime;
	}

	private void UpdateActiveMove( DLMoveRef newMoveRef )
	{
		//apply the kick it up move floor so that we only allow a move to be active above the floor. important when we kick it up to a level while a move is active on a lower level.
		if ( newMoveRef != null && newMoveRef.Index < m_firstActiveLevelIndex ) { return; }

		DLMoveModel newMove = m_choreography.GetMove( newMoveRef );
		DLMoveModel actMove = ActiveMove;
		
		// Compares the resolved models, so a different reference to the same move is not treated
		// as a change.
		if ( actMove != newMove )
		{	
			//previous active move, notify it if was a different move than our new active move. can't happen on the first move.	
			if ( actMove != null )
			{
				actMove.GestureScoreAdded -= OnActiveMoveGestureScore;
				// Scores the last iteration of the outgoing move. MoveItrScored is unsubscribed
				// only afterwards, so any score that ScoreMove raises still reaches
				// HandleMoveResult.
				actMove.ScoreMove( actMove.MoveItrs - 1 );
				actMove.MoveItrScored -= OnMoveItrScored;
			}

			//set new ref to event listeners
			if ( newMove != null )
			{
				newMove.GestureScoreAdded += OnActiveMoveGestureScore;
				newMove.MoveItrScored += OnMoveItrScored;
			}
			
			//set the new ref after notifying previous last move active.
			m_activeMove = newMoveRef;	
			
			//notify with new ref, which may be null if there are no more moves. move activation is NOT the same as hit recognition, that is handled by time and vec buffers.
			Dispatch( NewMoveActive );
		}
	}

	public event DLGestureScoreEventHandler ActiveMoveGestureScoreAdded; 
	
	/// <summary>
	/// Re-raises the active move's gesture score with this model as sender, so listeners need not
	/// track which move is active.
	/// </summary>
	protected void OnActiveMoveGestureScore( object sender, DLGestureScoreEventArgs args )
	{
		if ( ActiveMoveGestureScoreAdded != null )
		{
			ActiveMoveGestureScoreAdded( this, args );
		}
	}
	
	/// <summary>
	/// Routes each scored iteration of the active move into the shared scoring path.
	/// </summary>
	protected void OnMoveItrScored( object sender, DLMoveItrScoreEventArgs args )
	{
		HandleMoveResult( args.MoveId, args.MoveItr, args.Result );
	}
	
	private bool m_init = false;
	private DLMoveFeedbackRingModel m_moveFeedbackModel = null;

	public event DLMoveScoreEventHandler MoveScoreAdded;

	/// <summary>
	/// The null check lets events fire safely when nothing is subscribed.
	/// </summary>
	private void Dispatch( EventHandler eventHandler ) { if ( eventHandler != null ) { eventHandler( this, EventArgs.Empty ); } }
}
