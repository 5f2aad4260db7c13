/*
 * Holds the state of one song being played: the song, its audio clip and gameplay data, a score, a
 * difficulty, and the play and last-touch times. PrepareToPlay unloads any previous state, stores
 * the new song and starts a load. The load coroutine fetches the audio and then the gameplay data,
 * failing if either is missing; otherwise it sets all fields together and calls LoadSuccess. Pause
 * drives Time.timeScale, and ReleaseGamePlayAssets drops the clip and data so that Unity can free
 * them.
 */
using System;
using System.Resources;
using System.Collections;
using UnityEngine;

public class DLAppGamePlayModelImpl : AbstractCoLoadableModel, DLAppGamePlayModel
{
    // DIFFICULTY-based FIELDS
    public float m_songPlayTime = 0;
    public float m_lastTouchTime = 0;

    private DLSongGamePlayData m_gamePlayData = null;
	private AudioClip m_audio = null;

	private LibrarySongModel m_song = null;

	private DLScoreModel m_score = null;
	private bool m_pausedForInactivity = false;
	private DifficultyLevelModel m_Difficulty = null;

	public event System.EventHandler PrepareToPlayBegin;

	#region DLGamePlayModel
	public bool IsPausedForInactivity { get { return m_pausedForInactivity; } }
	public LibrarySongModel Song { get { return m_song; } }

    public AudioClip Audio { get { return m_audio; } }

    /// <summary>
    /// Audio is set only at the end of a successful load, so this stays false while loading, after
    /// a failed load and after ReleaseGamePlayAssets.
    /// </summary>
    public bool IsReadyToPlay { get { return (Audio != null) ? true : false; } }

    public float SongPlayTime
    {
        get { return m_songPlayTime; }
        set { m_songPlayTime = value; }
    }

    public float LastTouchTime
    {
        get { return m_lastTouchTime; }
        set { m_lastTouchTime = value; }
    }

    public DLSongGamePlayData GamePlayData { get { return m_gamePlayData; } }

	#endregion
	#region AbstractLoadableModel

	///////////////////////////////////
	// Unloadable

	protected override void DoUnload()
	{
		m_audio = null;

		m_pausedForInactivity = false;
		
		m_score = null;
		m_Difficulty = null;
		m_song = null;
		m_songPlayTime = 0;
		m_lastTouchTime = 0;
		m_gamePlayData = null;
	}

	#endregion
	#region CoLoadable	

	private string SafeSongTitle(SongModel song) { return (song != null) ? song.Title : "[song is null]"; }
	
	public void PrepareToPlay(LibrarySongModel song)
	{
		// A request that arrives during a load is dropped with a warning, not queued.
		if(IsLoadInProgress)
		{
			Debug.LogWarning( "[" + Time.time + "] " + GetType() + "::PrepareToPlay ignoring request to load '" + SafeSongTitle(song) + "' because load of song '" + SafeSongTitle(Song) + "' is in progress" );
		}
		else
		{
			Debug.Log (" [" + Time.time + "] PrepareToPlay - " + song.Title + " - " + song.Artist);
			
			// Unload comes before the assignment because DoUnload clears m_song; in the reverse
			// order the new song would be lost.
			Unload();
			m_song = song;
			Load();
		}
	}
	
	public void ReleaseGamePlayAssets()
	{
		m_audio = null;
		m_gamePlayData = null;
        // The fields are cleared first, so the clip and data are no longer referenced from here
        // when unused assets are unloaded.
        Resources.UnloadUnusedAssets();
	}
	
	protected override IEnumerator DoLoadCoroutine()
	{
		lock(this)
		{
			AudioClip audio = null;
			DLSongGamePlayData gamePlayData = null;

			// Loading starts unpaused, with timeScale set to 1 and the inactivity flag cleared.
			Pause(false);
			
			var songLoadResult = new LoadResult<AudioClip>();
			yield return StartCoroutine(m_song.LoadAudio(songLoadResult));
			if(songLoadResult.IsLoaded)
			{		
				audio = songLoadResult.LoadedObject;
			}
			else
			{			
				// If the load result has no error message, a message naming the song title is used
				// instead.
				var error = songLoadResult.ErrorMessage ?? ("Failed to load audio for song " + m_song.Title);
				LoadFail(ErrorType.LS_ERROR_GAME_LOAD_FAILED, error);
				yield break;
			}
			
			var gamePlayLoadResult = new LoadResult<DLSongGamePlayData>();

			yield return StartCoroutine(m_song.LoadGameplayData<DLSongGamePlayData>(gamePlayLoadResult));	

			if(gamePlayLoadResult.IsLoaded)
			{
				gamePlayData = gamePlayLoadResult.LoadedObject;
			}
			else
			{
				var error = gamePlayLoadResult.ErrorMessage ?? ("Failed to load game for song " + m_song.Title);
				LoadFail(ErrorType.LS_ERROR_GAME_LOAD_FAILED, error);
				yield break;
			}
			
			// Fields are assigned only after both loads succeed, so a failed load leaves the audio
			// and data null, as Unload left them.
			m_score = new DLScoreModel();
			m_Difficulty = new DifficultyLevelModel(0, true, 50, 0);
			m_audio = audio;
			m_gamePlayData = gamePlayData;

			// load Songresults to allow for submit score. This is done now to overlap song load. Otherwise , will be loaded when songresult screen goes
			ServiceLocator.Get.GetService<SongResultsModel>().Unload();
			
			LoadSuccess();
		}
	}

	#endregion
	#region GamePlayModel
    public int Stars { get; set; }

    /**
     * Reset measurements about how well the player is doing for the current song.
     */
    public void ResetScore()
	{
        m_score = new DLScoreModel();
		// Gives the same new score and difficulty that a successful load sets.
		m_Difficulty = new DifficultyLevelModel(0, true, 50, 0);
	}

    public void PauseForInactivity()
    {
        Pause(true);
        m_pausedForInactivity = true;
    }

    public void Pause(bool tf)
    {
        if(!tf)
        {
            m_pausedForInactivity = false;
        }
        // Passing true freezes game time (timeScale 0) and false restores it to 1; only unpausing
        // clears the inactivity flag, which PauseForInactivity sets after pausing.
        Time.timeScale = tf ? 0 : 1;
    }

	public DifficultyLevelModel Difficulty
	{
		get	{ return m_Difficulty; }
		set	{ m_Difficulty = value; }
	}

	public ScoreModel Score { get { return m_score; } }

	#endregion
}
