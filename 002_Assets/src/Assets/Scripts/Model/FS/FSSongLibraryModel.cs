/*
 * Keeps the on-device song library, with one directory per song under the cache path's SongLib
 * folder, named by the song's id and holding data.json, gameplaydata.json, the audio file and
 * scoring.properties. Loading empties the Scratch temp directory, then scans the current library,
 * the older persistent-data library and the active preloaded songs into one list, skipping any
 * directory name already read. AddSong builds every new file in a staging directory and moves it
 * into place, keeping existing scores. Audio is stored XOR-toggled; playback toggles it back,
 * writes a temporary .mp3, loads it through WWW and deletes it shortly after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FSSongLibraryModel : AbstractCoLoadableModel, SongLibraryModel {

	private static String GAMEPLAY_DATA_FILE_NAME = "gameplaydata.json";
	private static String DATA_FILE_NAME = "data.json";
	private static String SCORING_FILE_NAME = "scoring.properties";
	private static String AUDIO_FILE_NAME_NO_ENC = "audio.mp3";
	private static String AUDIO_FILE_NAME_ENC = "audio.mp3e";
	private static String THUMBNAIL_FILE_NAME = "thumbnail.png";

	/// <summary>
	/// Public array filled from outside this code; only entries with m_AndroidActive are exposed
	/// through PreloadedSongs.
	/// </summary>
	public PreloadedSongModel[] m_preloadedSongs;
	public Boolean m_unlockAllDifficultyLevels;

	/// <summary>
	/// Library list, null until ReadSongs finishes and again after DoUnload; AddSongToList,
	/// DeleteSong and DeleteAllSongs change it under lock(this).
	/// </summary>
	private List<LibrarySongModel> m_songs;
	/// <summary>
	/// Filtered copy of m_preloadedSongs, built on the first PreloadedSongs read and reused after
	/// that, so later changes to the array are not reflected.
	/// </summary>
	private List<LibrarySongModel> m_preloadedSongsSorted;

	public Boolean UnlockAllDifficultyLevels {
		get {
			return m_unlockAllDifficultyLevels;
		}
	}

	public List<LibrarySongModel> PreloadedSongs {
		get {
			// A null array yields a fresh empty list on each read and leaves the cache unbuilt.
			if (m_preloadedSongs == null) {
				return new List<LibrarySongModel>();
			}			
			if (m_preloadedSongsSorted == null) {
				m_preloadedSongsSorted = new List<LibrarySongModel>();
				for (Int32 i = 0; i < m_preloadedSongs.Length; ++i) {
					if (m_preloadedSongs[i].m_AndroidActive) {
						m_preloadedSongsSorted.Add(m_preloadedSongs[i]);
					}
				}
			}
			return m_preloadedSongsSorted;
		}
	}

	public List<LibrarySongModel> LibrarySongs {
		get {
			return m_songs;
		}
	}

	public LibrarySongModel GetSongById(String id) {

		// Linear search by Id; returns null when the library is unloaded or no song matches.
		if (LibrarySongs != null) {
			foreach (LibrarySongModel s in LibrarySongs) {
				if (s.Id.Equals(id)) {
					return s;
				}
			}

		}
		return null;
	}

	protected override IEnumerator DoLoadCoroutine() {
		// Empties Scratch before scanning, so staging directories and temporary .mp3 files from
		// earlier loads do not accumulate.
		RecreateTempDir();

		yield return StartCoroutine(ReadSongs());

		// Reached only after ReadSongs has assigned m_songs.
		LoadSuccess();
	}

	public List<LibrarySongModel> PlayableSongs {
		get {
			// Builds a new list on every read, holding only downloaded songs.
			List<LibrarySongModel> l = new List<LibrarySongModel>();

			if (LibrarySongs != null) {
				foreach (LibrarySongModel s in LibrarySongs) {
					// Add full and bonus songs as opposed to preview songs which should not go through game play.
					if ((s.DownloadState == DownloadState.DOWNLOADED) && (!s.IsPreview)) {
						l.Add(s);
					}
				}
			}
			return l;
		}

	}

	public WWW FileToWWW(FileInfo f) {
		return new WWW("file://" + f.FullName);
	}

	public List<SongModel> PlayableVerifyingQueuedAndDownloadingSongs {
		get {
			// Non-preview library songs come first, in any download state; songs from
			// DownloadModel are then appended only if no entry with that id is present, so library
			// entries win. Example: library A and B, with B a preview, and downloads B and C give
			// A, B (from the download list) and C.
			List<SongModel> ssm = new List<SongModel>();
			Dictionary<string, SongModel> songsById = new Dictionary<string, SongModel>();
			
			if (LibrarySongs != null) {
				foreach (LibrarySongModel s in LibrarySongs) {
					if (!s.IsPreview) { 
						ssm.Add(s);
						songsById[s.Id] = s;
					} // Add full and bonus songs as opposed to preview songs which should not go through game play.
				}
			}

			List<SongModel> downloading = ServiceLocator.Get.GetService<DownloadModel>().VerifyingQueuedAndDownloadingSongs;
			foreach (SongModel s in downloading) {
				if (!songsById.ContainsKey(s.Id)) {
					songsById[s.Id] = s;
					ssm.Add(s);
				}
			}

			return ssm;
		}
	}

	/// <summary>
	/// Removes every list entry with this id, marks the passed model DOWNLOAD_MISSING and deletes
	/// its directory under the current library path.
	/// </summary>
	public void DeleteSong(SongModel s) {
		lock (this) {
			// Iterating backwards keeps the indexes valid while RemoveAt shifts later items.
			for (int i = m_songs.Count - 1; i >= 0; i--) {
				if (m_songs[i].Id == s.Id) {
					m_songs.RemoveAt(i);
				}
			}
		}
		s.UpdateDownloadState(DownloadState.DOWNLOAD_MISSING);
		DirectoryInfo songDir = GetSongDir(s.Id, false);
		if (songDir.Exists) {
			songDir.Delete(true);	// true -> recursive
		}
	}

	/// <summary>
	/// Deletes the whole current library directory and replaces the list with an empty one, so
	/// preloaded songs also drop out until the next load or ActivatePreloadedSong adds them back.
	/// </summary>
	public void DeleteAllSongs() {
		lock (this) {
			DirectoryInfo songLibDir = GetSongLibDir(false);
			if (songLibDir.Exists) {
				songLibDir.Delete(true);	// true -> recursive
			}
			m_songs = new List<LibrarySongModel>();
		}
	}

	/// <summary>
	/// Scans the active preloaded songs and returns true if any of them has the same Id as
	/// testsong; the scan does not stop at the first match.
	/// </summary>
	private bool IsPreLoaded(SongModel testsong)
	{
		bool retVal = false;
		foreach(PreloadedSongModel song in PreloadedSongs)
		{
			if(song.Id == testsong.Id)
				retVal = true;
		}
		return retVal;
	}

	/// <summary>
	/// Loads the library first if needed, writes the metadata, the gameplay data and the
	/// XOR-toggled audio into a fresh staging directory, swaps that in for any existing song
	/// directory and registers the model as DOWNLOADED. The audio array is toggled in place, so the
	/// caller's bytes are changed.
	/// </summary>
	public void AddSong(SongModel song, String songDataXml, Byte[] audio, SongGamePlayData gamePlayData, float length, Boolean IsPreview) {
		if (!IsLoaded) {
			Load();
		}

		FSSongModel fssm = new FSSongModel(song, this);
		fssm.Length = length;
		fssm.IsPreview = IsPreview;
		
		// The name is the id plus a tick count, such as 'abc-<ticks>', so repeated adds of one id
		// get distinct staging directories.
		DirectoryInfo tmpSongDir = new DirectoryInfo(GetTempDir(true).FullName + "/" + NewTempDirName(song.Id));
		tmpSongDir.Create();
		WriteSongData(tmpSongDir, fssm);
		WriteSongGameplayData(tmpSongDir, gamePlayData);
		WriteSongAudio(tmpSongDir, audio);
		
		DirectoryInfo songDir = GetSongDir(song.Id, false);
		// Scores are read from the final directory before the swap, so existing high scores
		// survive the replacement.
		ReadSongScoring(songDir, fssm);
		if (songDir.Exists) { 
			if (fssm.SongScores.File.Exists) {
				// After the staging directory is renamed to songDir, the path held by SongScores
				// again names this same file.
				File.Move(fssm.SongScores.File.FullName, tmpSongDir.FullName + "/" + SCORING_FILE_NAME);
			}
			// The old directory is renamed aside to the staging path plus '-d' and then deleted,
			// which frees songDir for the move below.
			DirectoryInfo bckupSongDir = new DirectoryInfo(tmpSongDir + "-d");
			Directory.Move(songDir.FullName, bckupSongDir.FullName);
			bckupSongDir.Delete(true);
		}
		
		// MoveTo needs songDir to be absent, which the block above ensures when the song already
		// existed.
		tmpSongDir.MoveTo(songDir.FullName);
		
		// Both files are looked up after the move, so the paths point into songDir and not into
		// the staging directory that no longer exists.
		fssm.SongAudioFile = ReqSongAudioFile(songDir);
		fssm.SongGameplayDataFile = ReqSongGameplayDataFile(songDir);
		
		AddSongToList(fssm);

		fssm.UpdateDownloadState(DownloadState.DOWNLOADED);
	}

	/// <summary>
	/// The thumbnail is written only when the song directory already exists; otherwise it is
	/// dropped without notice.
	/// </summary>
	public void SaveThumbnail(SongModel song, Byte[] thumbnail) {
		DirectoryInfo songDir = GetSongDir(song.Id, false);
		if (songDir.Exists) {
			WriteSongThumbnail(songDir, thumbnail);
		}
	}

	/// <summary>
	/// Saves when the new score is at least the stored high score for that level (0 if none).
	/// Example: stored 1200 and new 1200 overwrite the stars, save and return true; new 1100 writes
	/// nothing and returns false. Songs not in the library also return false.
	/// </summary>
	public Boolean SaveResult(GamePlayModel game) {
		LibrarySongModel song = GetSongById(game.Song.Id);
		if (song != null) {
			FSSongScores scoring = song.SongScores;
			int score = game.Score.Points;
			if (score >= scoring.GetHighScoreForLevel(game.Difficulty.DifficultyLevel)) {
				scoring.SetHighScoreForLevel(game.Difficulty.DifficultyLevel, score);
				scoring.SetStarsForLevel(game.Difficulty.DifficultyLevel, game.Score.Stars);
				scoring.Save();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Decides by file name only: names ending in 'mp3e' go through decryption.
	/// </summary>
	private Boolean IsAudioFileEncrypted(FileInfo f) {
		return f.Name.EndsWith("mp3e");
	}

	/// <summary>
	/// Runs as a coroutine on this component; the loader it picks sets result.LoadedObject only on
	/// success.
	/// </summary>
	public IEnumerator LoadAudio(LibrarySongModel song, LoadResult<AudioClip> result) {
		if (IsAudioFileEncrypted(song.SongAudioFile)) {
			yield return StartCoroutine(LoadAudioFromEncryptedFile(song.Id, song.SongAudioFile, result));
		} else {
			yield return StartCoroutine(LoadAudioFromFile(song.SongAudioFile, result));
		}
	}

	private IEnumerator LoadAudioFromEncryptedFile(String id, FileInfo f, LoadResult<AudioClip> result) {
		// Read encripted file
		BinaryReader encryptedIn = new BinaryReader(new FileStream(f.FullName, FileMode.Open, FileAccess.Read));
		// Reads the whole file into memory in one call.
		Byte[] b = encryptedIn.ReadBytes((int)(f.Length));
		encryptedIn.Close();

		yield return StartCoroutine(LoadAudioFromEncryptedBytes(id, b, result));
	}

	// Plays encrypted file
	public IEnumerator LoadAudioFromEncryptedBytes(String id, Byte[] b, LoadResult<AudioClip> result) {
		// Decrypts b in place, so the caller's array holds plain audio afterwards.
		ToggleEncryption( b);

		// Create temporary file to hold unencrypted data. Copy data.
		DirectoryInfo tmpDir = GetTempDir(true);
		// Builds a unique name from the id, a tick count and a random number, so overlapping loads
		// of the same song do not share a file.
		FileInfo tmpF = new FileInfo(
			tmpDir.FullName + 
			"/" + 
			id + 
			"-"
			+ (DateTime.Now.Ticks - new DateTime(2000, 1, 1).Ticks + "" + UnityEngine.Random.Range(0, 10000000)) 
			+ ".mp3"
		);
		try {
			WriteBinary(tmpF, b);
			yield return StartCoroutine(LoadAudioFromFile(tmpF, result));
		} finally {
			// The finally runs when the iterator finishes or is disposed; deletion is handed to
			// DeleteIn, which waits one second first.
			if ((tmpF != null) && (tmpF.Exists)) {
				StartCoroutine(DeleteIn(tmpF, 1f));
			}
		}
	}

	public List<LibrarySongModel> PreviewSongs {
		get {
			// Downloaded preview songs only, the counterpart of PlayableSongs among DOWNLOADED
			// entries.
			List<LibrarySongModel> l = new List<LibrarySongModel>();

			if (LibrarySongs != null) {
				foreach (LibrarySongModel s in LibrarySongs) {
					if ((s.DownloadState == DownloadState.DOWNLOADED) && (s.IsPreview)) {
						l.Add(s);
					}
				}
			}
			return l;
		}
	}

	private IEnumerator LoadAudioFromFile(FileInfo f, LoadResult<AudioClip> result) {

		WWW www = FileToWWW(f);
		yield return www;

		// On failure the warning is logged and result is left untouched, so callers must check
		// LoadedObject.
		if (www.error != null) {
			Debug.LogWarning("FSSongLibraryModel::LoadAudioFromFile Problem loading audio file from path '" + www.url + "': " + www.error);
			yield break;
		}

		// GetAudioClip(false) builds a non-3D clip.
		result.LoadedObject = www.GetAudioClip(false);
	}

	private IEnumerator DeleteIn(FileInfo f, float seconds) {
		yield return new WaitForSeconds(seconds);
		// Makes up to 10 delete attempts one second apart; each failure is logged, and the file
		// stays if all of them fail.
		for (int i = 0; i < 10; i++) {
			try {
				f.Delete();
				break;
			} catch (Exception e) {
				Debug.LogError("Error deleting file " + f.FullName + " on attempt " + i + ": " + e.Message);
			}
			yield return new WaitForSeconds(1);
		}
	}

	/// <summary>
	/// Replaces the first entry with the same id or appends, under the same lock(this) as the other
	/// list edits.
	/// </summary>
	private void AddSongToList(FSSongModel songModel) {
		lock(this) {
			// Update if already present
			for (int i = 0; i < m_songs.Count; i++) {
				if (m_songs[i].Id == songModel.Id) {
					m_songs[i] = songModel;
					return;
				}
			}

			m_songs.Add(songModel);
		}
	}

	/// <summary>
	/// Rebuilds the list in three passes: current library directories, then the older
	/// persistentDataPath library, then active preloaded songs. A directory name already read is
	/// skipped, so the current library wins. Songs that fail to read are left out.
	/// </summary>
	private IEnumerator ReadSongs() {
		DirectoryInfo songLibDir = GetSongLibDir(true);
		Dictionary<String, LibrarySongModel> songsById = new Dictionary<String, LibrarySongModel>();
		List<LibrarySongModel> songs = new List<LibrarySongModel>();
		// One result holder is reused for every directory; Reset clears the previous song before
		// each read.
		FSReadSongResult readSongRes = new FSReadSongResult();

		DirectoryInfo[] songDirs = songLibDir.GetDirectories();
		foreach (DirectoryInfo songDir in songDirs) {
			String songId = songDir.Name;
			if (!songsById.ContainsKey(songId)) {
				readSongRes.Reset();
				yield return StartCoroutine(ReadSong(songDir, readSongRes));
				LibrarySongModel song = readSongRes.Song;
				if (song != null) {
					songs.Add(song);
					songsById[song.Id] = song;
				}
			}
		}

		// Also read from older directory
		DirectoryInfo songDirOld = new DirectoryInfo(SongLibDirectoryPathOld);
		if (songDirOld.Exists) {
			DirectoryInfo[] songDirsOld = songDirOld.GetDirectories();
			foreach (DirectoryInfo songDir in songDirsOld) {
				String songId = songDir.Name;
				if (!songsById.ContainsKey(songId)) {
					readSongRes.Reset();
					yield return StartCoroutine(ReadSong(songDir, readSongRes));
					LibrarySongModel song = readSongRes.Song;
					if (song != null) {
						songs.Add(song);
						songsById[song.Id] = song;
					}
				}
			}
		}	

		foreach (PreloadedSongModel song in PreloadedSongs) {
			// Skip song if not audio on device.
			if (song.Init(this) && !songsById.ContainsKey(song.Id)) {
				songsById[song.Id] = song;
				// Scores come from the old library folder when it has one for this song; otherwise
				// they come from the current library, and GetSongDir creates the directory for
				// them.
				DirectoryInfo preloadsongDirOld = new DirectoryInfo(SongLibDirectoryPathOld + "/" + song.Id);
				if (preloadsongDirOld.Exists) {
					ReadSongScoring(preloadsongDirOld, song);
				} else {
					DirectoryInfo songDir = GetSongDir(song.Id, true);
					ReadSongScoring(songDir, song);					
				}

				songs.Add(song);
			}

		}
		// Assigned only after every source is read, so LibrarySongs keeps its previous value (null
		// on the first load) until the scan completes.
		m_songs = songs;
	}

	/// <summary>
	/// If Init fails the list is unchanged; otherwise the song replaces the first entry with its id
	/// or is appended.
	/// </summary>
	public void ActivatePreloadedSong(PreloadedSongModel song) {
		if (song.Init(this)) { 
			for (int i = 0; i < m_songs.Count; i++) {
				if (m_songs[i].Id == song.Id) {
					m_songs[i] = song;
					return;
				}
			}
			m_songs.Add(song);
		}
	}

	/// <summary>
	/// Any missing file, parse failure or validation error is logged and leaves readSongRes.Song
	/// null. The model starts with the directory name as its id before data.json is applied.
	/// </summary>
	private IEnumerator ReadSong(DirectoryInfo songDir, FSReadSongResult readSongRes) {
		FSSongModel songModel = new FSSongModel(songDir.Name, this);
		try {
			ReadSongData(songDir, songModel);
			songModel.SongAudioFile = ReqSongAudioFile(songDir);
			songModel.SongGameplayDataFile = ReqSongGameplayDataFile(songDir);
			ReadSongScoring(songDir, songModel);
			ValidateSong(songModel);
		} catch (Exception e) {
			Debug.Log("Error reading song from dir " + songDir.FullName + ": " + e.Message);
			yield break;
		}

		songModel.UpdateDownloadState(DownloadState.DOWNLOADED);
		readSongRes.Song = songModel;
	}

	/// <summary>
	/// Throws InvalidDataException, which ReadSong catches, for a null or empty title or id.
	/// </summary>
	private void ValidateSong(SongModel song) {
		if ((song.Title == null) || (song.Title.Length == 0)) {
			throw new InvalidDataException("Invalid song: title cannot be null or empty");
		}
		if ((song.Id == null) || (song.Id.Length == 0)) {
			throw new InvalidDataException("Invalid song: id cannot be null or empty");
		}
	}

	/// <summary>
	/// Always attaches a score object pointing at scoring.properties in songDir, without checking
	/// whether that file exists.
	/// </summary>
	private void ReadSongScoring(DirectoryInfo songDir, LibrarySongModel songModel) {
		FileInfo scoringFile = new FileInfo(songDir.FullName + "/" + SCORING_FILE_NAME);
		FSSongScores fsscores = new FSSongScores(scoringFile);
		fsscores.Load();
		songModel.SongScores = fsscores;
	}

	/// <summary>
	/// XOR with one fixed byte undoes itself: toggling once gives the stored form, toggling again
	/// restores the original. Works in place; an empty array is unchanged.
	/// </summary>
	private void ToggleEncryption(Byte[] b) {
		Byte t = 0xb3;	// this is key; toggle at least once to encrypt/decrypt
		for (int i = 0; i < b.Length; i++) {
			b[i] ^= t;
		}
	}

	/// <summary>
	/// Writes the given text to data.xml in dir; songs are read back from data.json.
	/// </summary>
	private void WriteSongXml(DirectoryInfo dir, String xml) {
		FileInfo songXmlFile = new FileInfo(dir.FullName + "/data.xml");
		WriteText(songXmlFile, xml);
	}

	/// <summary>
	/// Serializes the song's metadata through LibrarySongData into data.json, the file ReadSongData
	/// later parses.
	/// </summary>
	private void WriteSongData(DirectoryInfo dir, LibrarySongModel song) {
		LibrarySongData lsd = LibrarySongData.FromLibrarySong(song);
		String json = lsd.ToJson();
		FileInfo dataFile = new FileInfo(dir.FullName + "/" + DATA_FILE_NAME);
		WriteText(dataFile, json);
	}

	private void WriteSongGameplayData(DirectoryInfo dir, SongGamePlayData data) {
		string s = data.Format();
		FileInfo dataFile = new FileInfo(dir.FullName + "/" + GAMEPLAY_DATA_FILE_NAME);
		WriteText(dataFile, s);
	}

	/// <summary>
	/// FileMode.Create truncates an existing file, so each write replaces the whole content.
	/// </summary>
	private void WriteText(FileInfo f, String text) {
		StreamWriter writer = new StreamWriter(new FileStream(f.FullName, FileMode.Create, FileAccess.Write));
		writer.Write(text);				
		writer.Flush();
		writer.Close();
	}

	private void WriteSongThumbnail(DirectoryInfo dir, Byte[] thumbnail) {
		FileInfo thumbnailFile = new FileInfo(dir.FullName + "/" + THUMBNAIL_FILE_NAME);
		WriteBinary(thumbnailFile, thumbnail);
	}

	/// <summary>
	/// Always writes under the encrypted name, toggling the caller's array in place first.
	/// </summary>
	private void WriteSongAudio(DirectoryInfo dir, Byte[] audio) {
		FileInfo audioFile = new FileInfo(dir.FullName + "/" + AUDIO_FILE_NAME_ENC);
		ToggleEncryption(audio);
		WriteBinary(audioFile, audio);
	}

	private void WriteBinary(FileInfo f, Byte[] b) {
		BinaryWriter bw = new BinaryWriter(new FileStream(f.FullName, FileMode.Create, FileAccess.Write));
		bw.Write(b);
		bw.Flush();
		bw.Close();
	}

	/// <summary>
	/// Example: id 'x' gives 'x-&lt;ticks&gt;', where ticks are 100-nanosecond units counted from a
	/// fixed epoch.
	/// </summary>
	private String NewTempDirName(String id) {
		return id + "-" + (DateTime.Now.Ticks - new DateTime(2000, 1, 1).Ticks);
	}

	/// <summary>
	/// Requires data.json; the reader is closed even if parsing throws.
	/// </summary>
	private void ReadSongData(DirectoryInfo songDir, FSSongModel songModel) {
		FileInfo dataFile = ReqSongDataFile(songDir);
		StreamReader reader = new StreamReader(new FileStream(dataFile.FullName, FileMode.Open, FileAccess.Read));
		try {
			ReadSongData(songModel, reader);
		} finally {
			reader.Close();
		}
	}

	/// <summary>
	/// Lives under the temporary cache path; the directory is created and logged only when create
	/// is true, so otherwise the result may name a missing directory.
	/// </summary>
	private DirectoryInfo GetSongLibDir(bool create) {
		DirectoryInfo dir = new DirectoryInfo(SongLibDirectoryPath);
		if (!dir.Exists && create) {
			dir.Create();
			Debug.Log("FSSongLibraryModel::GetSongLibDir: created at " + dir.FullName);
		}
		return dir;
	}

	/// <summary>
	/// Deletes and recreates Scratch; any error is logged and swallowed so loading continues.
	/// </summary>
	private void RecreateTempDir() {
		try {
			DirectoryInfo d = GetTempDir(false);
			if ((d != null) && (d.Exists)) {
				d.Delete(true);
			}
			GetTempDir(true);
		} catch (Exception e) {
			Debug.LogError("Error recreating tmp dir: " + e.Message);
		}
	}

	private DirectoryInfo GetTempDir(bool create) {
		DirectoryInfo dir = new DirectoryInfo(TempDirectoryPath);
		if (!dir.Exists && create) {
			dir.Create();
		}	
		return dir;
	}

	/// <summary>
	/// The current storage root is temporaryCachePath; the older library under persistentDataPath
	/// is still read by ReadSongs.
	/// </summary>
	private String AppDataDirectoryPath {
		get {
			return Application.temporaryCachePath;
		}
	}

	private String SongLibDirectoryPathOld {
		get {
			return Application.persistentDataPath + "/SongLib";
		}
	}

	private String SongLibDirectoryPath {
		get {
			return AppDataDirectoryPath + "/SongLib";
		}
	}

	private String TempDirectoryPath {
		get {
			return AppDataDirectoryPath + "/Scratch";
		}
	}

	/// <summary>
	/// Returns the file or throws FileNotFoundException naming its full path, which ReadSong turns
	/// into a skipped song.
	/// </summary>
	private FileInfo ReqFile(DirectoryInfo dir, String fileName) {
		FileInfo f = new FileInfo(dir.FullName + "/" + fileName);
		if (!f.Exists) {
			throw new FileNotFoundException(@"Missing required file: '" +
				f.FullName + 
				@"'");
		}
		return f;
	}

	/// <summary>
	/// With create set, the library directory is created too, through GetSongLibDir.
	/// </summary>
	private DirectoryInfo GetSongDir(String songId, Boolean create) {
		DirectoryInfo songDir = new DirectoryInfo(GetSongLibDir(create).FullName + "/" + songId);
		if (create && !songDir.Exists) {
			songDir.Create();
		}
		return songDir;
	}

	private FileInfo ReqSongDataFile(DirectoryInfo dir) {
		return ReqFile(dir, DATA_FILE_NAME);
	}

	/// <summary>
	/// Tries audio.mp3e, then audio.mp3; the exception names the encrypted path even though both
	/// were tried.
	/// </summary>
	private FileInfo ReqSongAudioFile(DirectoryInfo dir) {
		FileInfo f = new FileInfo(dir.FullName + "/" + AUDIO_FILE_NAME_ENC);	// prefer to choose encrypted audio
		if (f.Exists) {
			return f;
		}

		FileInfo fNoEnc = new FileInfo(dir.FullName + "/" + AUDIO_FILE_NAME_NO_ENC);
		if (fNoEnc.Exists) {
			return fNoEnc;
		}

		throw new FileNotFoundException(@"Missing required file: '" +
			f.FullName + 
			@"'");
	}

	private FileInfo ReqSongGameplayDataFile(DirectoryInfo dir) {
		return ReqFile(dir, GAMEPLAY_DATA_FILE_NAME);
	}

	/// <summary>
	/// A failed parse becomes InvalidDataException; on success the parsed properties are copied
	/// onto songModel.
	/// </summary>
	private void ReadSongData(FSSongModel songModel, TextReader reader) {
		LibrarySongData lsd = null;
		if (LibrarySongData.TryParse(reader, out lsd)) {
			lsd.CopyPropsTo(songModel);
		} else {
			throw new InvalidDataException("Failed to parse data for song");
		}
	}

	/// <summary>
	/// After unload LibrarySongs is null; the filtering properties then return empty lists and
	/// GetSongById returns null.
	/// </summary>
	protected override void DoUnload() {
		m_songs = null;
	}

}
