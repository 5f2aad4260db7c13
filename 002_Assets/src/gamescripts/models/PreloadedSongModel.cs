/*
 * Describes a song bundled with the app. Its metadata comes from an XML text asset, and its audio
 * may sit in Resources either as a plain AudioClip or as base64 text that the library model
 * decodes. Init must run first: it stores the FSSongLibraryModel, parses the XML into this object
 * and sets the initial download state. DownloadSong, DownloadSongForPreview and LoadAudio then
 * rely on that stored library model. Download state and progress go out on this song's own
 * NotificationManager, while download errors are also broadcast on the global NotificationBus.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class PreloadedSongModel : MonoBehaviour, LibrarySongModel
{

	#region Editor Exposed

	//resources path of the audio clip, or of the base64-encoded audio text asset
	public string m_resourcePathAudio;
	/// <summary>
	/// Returned as-is by AlbumThumbnail; CreateThumbnailLoader wraps this texture in a local asset
	/// loader instead of fetching anything.
	/// </summary>
	public Texture2D m_albumThumbnail;
	/// <summary>
	/// Parsed once in Init and again on every LoadGameplayData call; neither call keeps the parser
	/// result.
	/// </summary>
	public TextAsset m_songXml;
	/// <summary>
	/// When true, m_resourcePathAudio is loaded directly as an AudioClip; when false it is read as
	/// a TextAsset holding base64 text.
	/// </summary>
	public bool m_resourceAudioUnencrypted;
	#endregion

	#region Model

	public override string ToString()
	{
		return "PreloadedSongModel[id=" + Id + ", Title=" + Title + ", Artist=" + Artist + ", Length=" + Length + "]";
	}

	/// <summary>
	/// Set from outside; LoadAudio falls back to the library model's loader only when this is
	/// non-null and the Resources load produced no clip.
	/// </summary>
	public FileInfo SongAudioFile { get; set; }

	/// <summary>
	/// Must be assigned before TotalStars or GetDifficultyLevel is read, as both dereference it
	/// directly.
	/// </summary>
	public FSSongScores SongScores { get; set; }
	public int TotalStars {
		get { return SongScores.TotalStars; }
	}

	public DifficultyLevelModel GetDifficultyLevel(int level) { return SongScores.GetDifficultyLevel(level); }

	#endregion

	#region SongModel

   public string Credits { get; set; }

   public int Rank { get; set; }

  public int DifficultyLevel { get; set; }

	public string StreamingSampleUrl { get; set; }

    /// <returns>True if the user has purchased this song</returns>
	public bool IsOwned
	{
		// Always reports owned and ignores assignments, so a preloaded song is never treated as
		// unpurchased through this flag.
		get { return true; }
		set { /*do nothing*/ }
	}

	#endregion

	#region NotificationSender

    private NotificationManager m_notificationManager = new NotificationManager();
    public NotificationManager NotificationManager {
        get { return m_notificationManager; }
    }

	#endregion

    private FSSongLibraryModel m_songLibraryModel;

	#region LibrarySongModel

    // inspector settings used to enable only specific platforms for certain songs
    public bool m_IOSActive = true;
    public bool m_AndroidActive = true;

	public string Id { get; set; }

    public bool IsSongActive { get; set; }
	public string ArtistAmazonUrl {
		get {
			return SongUtils.AmazonArtistUrl(Artist);
		}
	}

	public Texture2D AlbumThumbnail {
		get { return m_albumThumbnail; }
		// The thumbnail comes only from the inspector field, so assigning it throws
		// NotSupportedException.
		set { throw new NotSupportedException(); }
	}

	public string Title { get; set; }

	public string Artist { get; set; }

	public string Album { get; set; }

	public float Length { get; set; }

	public bool IsPreview { get; set; }

	public bool IsThumbnailLoaded {
		get { return AlbumThumbnail != null; }
	}

	#endregion
	/// <returns>False if this song could not be properly initialized</returns>
	public bool Init(FSSongLibraryModel songLibraryModel)
    {
		m_songLibraryModel = songLibraryModel;
		
		// A fresh parser is made for each call, and ReadTo fills this model's fields from the XML
		// before the error check runs.
		SongDataParser songDataParser = ServiceLocator.Get.GetService<SongDataParserFactory>().NewParserInstance();
		songDataParser.ReadTo(this, new StringReader(m_songXml.text));

		if (songDataParser.IsError)
		{
			Debug.LogError("Error reading song xml: " + songDataParser.Error);
			return false;
		}

		// Length is taken from the parser only after a successful read, replacing any earlier
		// value.
		this.Length = songDataParser.SongLength;

        // This stays the result when there is neither a Resources audio path nor a playable
        // library song with the same Id.
        DownloadState songDownloadState = DownloadState.DOWNLOAD_MISSING;

        // if we have a preloaded song and it is valid then set the download state to downloaded
        if( HasPreloadedAudioResource() )
        {
            songDownloadState = DownloadState.DOWNLOADED;
        }
        else
        {
            // if no preloaded song files exist
            // check for user downloaded songs
            var playableSongs = m_songLibraryModel.PlayableSongs;
            // A song without Resources audio counts as downloaded only if some song in
            // PlayableSongs shares its Id; otherwise it keeps DOWNLOAD_MISSING.
            if( playableSongs.Count > 0 )
            {
                foreach( var song in playableSongs )
                {
                    if( song.Id == this.Id )
                    {
                        songDownloadState = DownloadState.DOWNLOADED;
                    }
                }
            }
        }

        // Dispatches SONG_DOWNLOAD_STATUS_UPDATE even when the state stays DOWNLOAD_MISSING, so
        // listeners receive the initial state.
        UpdateDownloadState(songDownloadState);
		
        return true;
    }

	/// <summary>
	/// The preloaded branch uses the library model stored by Init and never goes through
	/// DownloadModel.
	/// </summary>
	public void DownloadSong()
    {
        // a valid preloaded song only needs to be activated, otherwise download it
        if( HasPreloadedAudioResource() )
        {
            m_songLibraryModel.ActivatePreloadedSong(this);
        }
        else
        {
            ServiceLocator.Get.GetService<DownloadModel>().PurchaseAndDownloadFreeSong(this);
        }
    }

	/// <summary>
	/// Uses the same routing as DownloadSong, so a preview of a preloaded song activates the whole
	/// song.
	/// </summary>
	public void DownloadSongForPreview()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DownloadSongForPreview() - Need to deal with a preloaded preview.");

        // a valid preloaded song only needs to be activated, otherwise download it
        if( HasPreloadedAudioResource() )
        {
            m_songLibraryModel.ActivatePreloadedSong(this);
        }
        else
        {
            ServiceLocator.Get.GetService<DownloadModel>().PurchaseAndDownloadFreeSong(this);
        }
	}

	public TTLoader<Texture2D> CreateThumbnailLoader()
	{
		return new TTLocalAssetLoader<Texture2D>(AlbumThumbnail, this);
	}

	public string ThumbnailFilePath
	{
		get { return Application.temporaryCachePath + "/Thumbnails/" + Id + ".png"; }
	}

	public IEnumerator LoadAudio(LoadResult<AudioClip> result)
	{
		// Tries the bundled resource first. If that leaves result unloaded (missing asset, bad
		// base64 or a failed decode), the library model's file loader gets a turn, but only when
		// SongAudioFile is set.
		if(HasPreloadedAudioResource()) {
			yield return StartCoroutine(LoadAudioResource(result));
		}

		if (!result.IsLoaded && SongAudioFile != null)
			yield return StartCoroutine(m_songLibraryModel.LoadAudio(this, result));
	}

	private IEnumerator LoadAudioResource(LoadResult<AudioClip> result)
	{
		if (m_resourceAudioUnencrypted)
		{
			AudioClip audio = Resources.Load(m_resourcePathAudio, typeof(AudioClip)) as AudioClip;
			if (audio == null)
			{
				Debug.LogError("Failed to load mp3 audio clip for song [" + Id + "] " + Title + " from path '" + m_resourcePathAudio+"'");
				yield break;
			}
			result.LoadedObject = audio;
			yield break;
		}

		// Stays null if the asset is missing or its text is not valid base64, and that skips the
		// decode step below.
		byte [] songBytes = null;
		try
		{
			TextAsset resource = Resources.Load(m_resourcePathAudio, typeof(TextAsset)) as TextAsset;
			if (resource == null)
			{
				Debug.LogError("Failed to load b64-encoded audio clip for song [" + Id + "] " + this.Title + " from path '" + m_resourcePathAudio + "'");
				yield break;
			}
			// Convert.FromBase64String throws FormatException on invalid text; the catch logs it
			// and leaves songBytes null.
			songBytes =  Convert.FromBase64String(resource.text);
		} catch (Exception e) {
			Debug.LogError("Failed to load b64-encoded audio clip for song [" + Id + "] " + this.Title + " from path '" + m_resourcePathAudio + "':" + e.Message);
		}

		if (songBytes != null)
		{
			// Runs on the library model's coroutine host, which decodes the bytes under this
			// song's Id and fills result.
			yield return m_songLibraryModel.StartCoroutine(m_songLibraryModel.LoadAudioFromEncryptedBytes(Id, songBytes, result));
		}
	}

	/// <summary>
	/// Parses the XML again on each call. On a parse error only ErrorMessage is set, so
	/// result.IsLoaded stays false.
	/// </summary>
	public IEnumerator LoadGameplayData<T>(LoadResult<T> result) where T : class
	{
		//skip frame so we don't hold up loading indicator rendering
		yield return new WaitForEndOfFrame();
		SongDataParser songDataParser = ServiceLocator.Get.GetService<SongDataParserFactory>().NewParserInstance();
		songDataParser.ReadTo(this, new StringReader(m_songXml.text));

		if (songDataParser.IsError)
		{
			Debug.LogError("Error reading song xml: " + songDataParser.Error);
			result.ErrorMessage = "Failed to load gameplay data: " + songDataParser.Error;
			yield break;
		}

		// The as-cast yields null when T does not match the parser's gameplay data, which also
		// leaves IsLoaded false with no error message.
		result.LoadedObject = songDataParser.GamePlayData as T;
	}

    public void UpdateDownloadState(DownloadState s)
    {
        m_songDownloadState = s;
        NotificationManager.Dispatch<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, this);
    }

    public void UpdateDownloadProgress(float pct)
    {
        NotificationManager.Dispatch<SongNotifications>(SongNotifications.SONG_DOWNLOAD_PROGRESS_UPDATE, pct);
    }

	public DownloadState DownloadState { get { return m_songDownloadState; } }
    private DownloadState m_songDownloadState;

	/// <summary>
	/// Resets the state to DOWNLOAD_MISSING, which notifies this song's listeners, before the error
	/// is broadcast app-wide on NotificationBus.
	/// </summary>
	public void HandleDownloadError(SongDownloadError error) {
		UpdateDownloadState(DownloadState.DOWNLOAD_MISSING);

		NotificationBus.Get.Dispatch<SongNotifications>(SongNotifications.DOWNLOAD_ERROR, error);
	}

    public bool HasPreloadedAudioResource()
    {
        // A whitespace-only path counts as no resource: for example, "  " trims to length 0, so
        // this returns false.
        return m_resourcePathAudio != null && m_resourcePathAudio.Trim().Length > 0;
    }
}
