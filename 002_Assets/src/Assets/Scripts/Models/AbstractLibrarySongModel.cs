/*
 * Base model for a song in the library: it carries the song's metadata, lyric words, beats and
 * scores, and leaves downloading, thumbnail loading, audio and gameplay-data loading and the
 * download state to subclasses. Download errors go out on the global NotificationBus after the
 * subclass marks the song as missing. Download progress goes out only on this song's own
 * NotificationManager, so listeners must subscribe to the right channel. Score-derived values read
 * through SongScores, which must be assigned before they are used.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public abstract class AbstractLibrarySongModel : Model, LibrarySongModel
{
	/// <summary>
	/// Created per instance, so each song has its own listener list for progress updates.
	/// </summary>
	private NotificationManager	m_notificationManager = new NotificationManager();
	
	/// <summary>
	/// New songs start active and not in preview mode.
	/// </summary>
	public AbstractLibrarySongModel()
	{
		IsSongActive = true;
		IsPreview = false;
	}

	public FileInfo SongAudioFile
	{
		get;
		set;
	}

	public FSSongScores SongScores
	{
		get;
		set;
	}

	/// <summary>
	/// Reads straight through SongScores, so SongScores must be assigned first or the access
	/// throws.
	/// </summary>
	public int TotalStars
	{
		get
		{
			return this.SongScores.TotalStars;
		}
	}

	public DifficultyLevelModel GetDifficultyLevel(int level)
	{
		return this.SongScores.GetDifficultyLevel(level);
	}

	public string Credits
	{
		get;
		set;
	}
	
	public int Rank
	{
		get;
		set;
	}

	public int DifficultyLevel
	{
		get;
		set;
	}


    public string StreamingSampleUrl
    {
        get;
        set;
    }

    /// <summary>
    /// Reports true for every song.
    /// </summary>
    public bool IsOwned
    {
        get
        {
            return true;
        }
        set
        {
        }
    }
	
	public NotificationManager NotificationManager
	{
		get
		{
			return m_notificationManager;
		}
	}

    public string Id
    {
        get;
        set;
    }

    public bool IsSongActive
    {
        get;
        set;
    }
	
	public string ArtistAmazonUrl
	{
		get
		{
			return SongUtils.AmazonArtistUrl(this.Artist);
		}
	}

    public string Title
    {
        get;
        set;
    }

    public string Artist
    {
        get;
        set;
    }

    public bool IsPreview
    {
        get;
        set;
    }


    public string Album
    {
        get;
        set;
    }


    public float Length
    {
        get;
        set;
    }


    public List<Word> Words
    {
        get;
        set;
    }


    public List<Beat> Beats
    {
        get;
        set;
    }

	public abstract void DownloadSong();
	public abstract void DownloadSongForPreview();

	public void HandleDownloadError(SongDownloadError error)
    {
        // error must be non-null since its fields are read here; the song's ToString() identifies
        // it in the log.
        Debug.Log(this.GetType().ToString() + "::HandleDownloadError: type=" + error.ErrorType.ToString() +
                  ", msg=" + error.Message + ", song=" + this.ToString());
        // The song is marked missing before the broadcast, so listeners reacting to DOWNLOAD_ERROR
        // already see the new state.
        this.UpdateDownloadState(DownloadState.DOWNLOAD_MISSING);
		NotificationBus.Get.Dispatch<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, error);
    }

	public abstract TTLoader<Texture2D> CreateThumbnailLoader();

    public string ThumbnailFilePath
    {
		get
		{
        	// Built from Id under Unity's temporary cache folder, e.g. Id "abc" gives
        	// <temporaryCachePath>/Thumbnails/abc.png; a null Id gives "/Thumbnails/.png".
        	return Application.temporaryCachePath + "/Thumbnails/" + Id + ".png";
		}
	}

	public abstract IEnumerator LoadAudio(LoadResult<AudioClip> result);
	
	public abstract IEnumerator LoadGameplayData<T>(LoadResult<T> result) where T: class;
	
	public abstract void UpdateDownloadState(DownloadState s);
	
	public abstract DownloadState DownloadState
    {
        get;
    }

	/// <summary>
	/// pct is forwarded unchanged; its range is up to the caller.
	/// </summary>
	public void UpdateDownloadProgress(float pct)
	{
		this.NotificationManager.Dispatch<SongNotifications>(SongNotifications.SONG_DOWNLOAD_PROGRESS_UPDATE, pct);
	}
	
}
