/*
 * Describes a song from the online catalog whose fields are filled from outside through plain
 * setters. Downloads go through the DownloadModel service, which either purchases or fetches
 * assets depending on IsOwned. State and progress changes go out on this song's
 * NotificationManager, and errors go out on the global NotificationBus as well. Thumbnails are
 * fetched from ThumbnailImageUrl into a temporary cache file, and difficulty scores are read from
 * a scoring.properties file kept under the song's Id.
 */
using UnityEngine;
using System.IO;

public class TWSongModel : Model, SongModel
{

	#region SongModel

	string m_thumbnailImageUrl;
	public string ThumbnailImageUrl
	{
		get { return m_thumbnailImageUrl; }
		set { m_thumbnailImageUrl = value; }
	}

	public string Credits { get; set; }

	int m_difficultyLevel = 1;
	public int DifficultyLevel
	{
		get { return m_difficultyLevel; }
		set { m_difficultyLevel = value; }
	}

	/// <summary>
	/// -1 marks a song with no rank set. Because SortBySongPopularity subtracts ranks, an unranked
	/// song sorts before songs ranked 0 or higher (-1 - 5 = -6).
	/// </summary>
	int m_rank = -1;
	public int Rank
	{
		get { return m_rank; }
		set { m_rank = value; }
	}

	/// <summary>
	/// Builds a new score object from disk on every call; nothing is cached between calls.
	/// </summary>
	public DifficultyLevelModel GetDifficultyLevel(int level) { 
		DirectoryInfo tempCacheDir = new DirectoryInfo(Application.temporaryCachePath + "/SongLib");
		DirectoryInfo songAudioDir = new DirectoryInfo(tempCacheDir.FullName + "/" + Id);
		FileInfo songScoreFile = new FileInfo( songAudioDir.FullName + "/scoring.properties");
		
		// if the scores are not in the temporary cache, look in the persistent data directory
		if( !songScoreFile.Exists )
		{
			tempCacheDir = null;
			songAudioDir = null;
			songScoreFile = null;
			
			// The persistent copy is used without an existence check, so FSSongScores receives
			// this path whether or not the file exists.
			tempCacheDir = new DirectoryInfo(Application.persistentDataPath + "/SongLib");
			songAudioDir = new DirectoryInfo(tempCacheDir.FullName + "/" + Id);
			songScoreFile = new FileInfo( songAudioDir.FullName + "/scoring.properties");
		}
		
		FSSongScores songScores = new FSSongScores(songScoreFile);
		songScores.Load();
		
		
        // The second constructor argument is always true for this model.
        return new DifficultyLevelModel(level, true, songScores.GetHighScoreForLevel(level), songScores.GetStarsForLevel(level)); 
	}

	//Load notification that is issued by Loader object when done loading.
	public LLNotifications LoadLLNotifications { get { return LLNotifications.SONG_UPDATED; } }

	string m_streamingSampleUrl;
	public string StreamingSampleUrl
	{
		get { return m_streamingSampleUrl; }
		set { m_streamingSampleUrl = value; }
	}

	bool m_isOwned;
	public bool IsOwned
	{
		get { return m_isOwned; }
		set { m_isOwned = value; }
	}

	#endregion

	#region Model

	DownloadState m_downloadState;
	public DownloadState DownloadState { get { return m_downloadState; } }

	NotificationManager m_notificationManager = new NotificationManager();
	public NotificationManager NotificationManager
	{
		get { return m_notificationManager; }
	}

	#endregion

	#region LibrarySongModel

	/// <summary>
	/// Songs start active until something clears this flag.
	/// </summary>
	private bool m_songActive = true;
	public bool IsSongActive {
		get { return m_songActive; }
		set { m_songActive = value; }
	}

	string m_id;
	public string Id
	{
		get { return m_id; }
		set { m_id = value; }
	}

	public string ArtistAmazonUrl
	{
		get
		{
			return SongUtils.AmazonArtistUrl(Artist);
		}
	}
	Texture2D m_albumThumbnail;
	public Texture2D AlbumThumbnail
	{
		get { return m_albumThumbnail; }
		set { m_albumThumbnail = value; }
	}

	string m_title;
	public string Title
	{
		get { return m_title; }
		set { m_title = value; }
	}

	string m_artist;
	public string Artist
	{
		get { return m_artist; }
		set { m_artist = value; }
	}

	string m_album;
	public string Album
	{
		get { return m_album; }
		set { m_album = value; }
	}	

	#endregion

	public void DownloadSong()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DownloadSong()");

		// Unowned songs go through the free-purchase path; owned songs only fetch their assets.
		if (!IsOwned)
		{
			ServiceLocator.Get.GetService<DownloadModel>().PurchaseAndDownloadFreeSong(this);
		}
		else
		{
			ServiceLocator.Get.GetService<DownloadModel>().DownloadAssets(this);
		}
	}

	public void DownloadSongForPreview()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DownloadSongForPreview()");
		// A preview download skips the ownership check entirely.
		ServiceLocator.Get.GetService<DownloadModel>().DownloadAssetsForPreview(this);
	}

	public void UpdateDownloadState(DownloadState ds)
	{
		m_downloadState = ds;
		// Listeners receive the song itself rather than the new state, and read DownloadState from
		// it.
		m_notificationManager.Dispatch<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, this);

	}

	public void UpdateDownloadProgress(float pct)
	{
		NotificationManager.Dispatch<SongNotifications>(SongNotifications.SONG_DOWNLOAD_PROGRESS_UPDATE, pct);
	}

	public bool IsThumbnailLoaded
	{
		get { return m_albumThumbnail != null; }
	}

	public TTLoader<Texture2D> CreateThumbnailLoader()
	{
		// Returns null when no URL is set, so callers have to handle a missing loader.
		if (m_thumbnailImageUrl != null)
		{
			DirectoryInfo thumbCacheDir = new DirectoryInfo(Application.temporaryCachePath + "/Thumbnails");
			// Creates the Thumbnails directory before the loader is built, so the cache file has
			// somewhere to be written.
			if (!thumbCacheDir.Exists)
				thumbCacheDir.Create();
			FileInfo thumbFile = new FileInfo(ThumbnailFilePath);

			// The DownloadModel service, cast to MonoBehaviour, serves as the loader's host, and
			// the loader caches to the file at ThumbnailFilePath.
			return new TTWWWLoader<Texture2D>(m_thumbnailImageUrl, ServiceLocator.Get.GetService<DownloadModel>() as MonoBehaviour, thumbFile, true);
		}
		return null;
	}

	public string ThumbnailFilePath
	{
		// Uses the same path scheme as PreloadedSongModel, so both models map a given Id to the
		// same cached thumbnail file.
		get { return Application.temporaryCachePath + "/Thumbnails/" + Id + ".png"; }
	}

	public void HandleDownloadError(SongDownloadError error)
	{
		Debug.Log(GetType().ToString() + "::HandleDownloadError: type=" + error.ErrorType + ", msg=" + error.Message + ", song=" + ToString());
		// Logs first, then resets the state and broadcasts the error, in the same order as
		// PreloadedSongModel.
		UpdateDownloadState(DownloadState.DOWNLOAD_MISSING);

		NotificationBus.Get.Dispatch<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, error);
	}
}
