/*
 * Represents one song stored by FSSongLibraryModel. It keeps its download state itself and
 * dispatches a status notification on every change. Downloads and thumbnail loading go to the
 * DownloadModel service. Audio and gameplay data are loaded from the files the library assigned,
 * and audio loading runs as a coroutine on the library component, which decides whether to
 * decrypt.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class FSSongModel : AbstractLibrarySongModel {

	private DownloadState m_downloadState;
	private FSSongLibraryModel m_songLibraryModel;

	/// <summary>
	/// Used when reading a song directory; the other fields are filled later from data.json.
	/// </summary>
	public FSSongModel(String id, FSSongLibraryModel songLibraryModel) {
		Id = id;
		m_songLibraryModel = songLibraryModel;
	}

	/// <summary>
	/// Copies only album, artist, id, title and credits; AddSong sets Length and IsPreview
	/// separately.
	/// </summary>
	public FSSongModel(SongModel song, FSSongLibraryModel songLibraryModel) {
		Album = song.Album;
		Artist = song.Artist;
		Id = song.Id;
		Title = song.Title;
		Credits = song.Credits;
		m_songLibraryModel = songLibraryModel;
	}

	public FileInfo SongGameplayDataFile {
		get;
		set;
	}

	public override string ToString ()
	{
		return "FSSongModel[id=" + Id + ", Title=" + Title + ", Artist=" + Artist + ", Length=" + Length + "]";
	}

	public override DownloadState DownloadState {
		get {
			return m_downloadState;
		}
	}

	public override void DownloadSong() {
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DownloadSong()");
		ServiceLocator.Get.GetService<DownloadModel>().DownloadAssets(this);
	}

	public override void DownloadSongForPreview() {
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DownloadSongForPreview()");
		ServiceLocator.Get.GetService<DownloadModel>().DownloadAssetsForPreview(this);
	}

	public override IEnumerator LoadAudio(LoadResult<AudioClip> result) {
		yield return m_songLibraryModel.StartCoroutine(m_songLibraryModel.LoadAudio(this, result));
	}

	public override IEnumerator LoadGameplayData<T>(LoadResult<T> result) {
		FileInfo f = SongGameplayDataFile;
		WWW www = m_songLibraryModel.FileToWWW(f);
		yield return www;
		
		if (www.error != null) {
			Debug.LogWarning("Problem loading gameplay data file from path '" + f.FullName + "': " + www.error);
		} else {
			SongGamePlayDataFormat gpdf = ServiceLocator.Get.GetService<SongGamePlayDataFormat>();
			gpdf.TryParse(new StringReader(www.text), result);
		}
	}

	/// <summary>
	/// Every call notifies listeners, even when the state has not changed.
	/// </summary>
	public override void UpdateDownloadState(DownloadState ds) {
		m_downloadState = ds;
		NotificationManager.Dispatch(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, this);
	}

	public override TTLoader<Texture2D> CreateThumbnailLoader() {
		return ServiceLocator.Get.GetService<DownloadModel>().CreateThumbnailLoader(this);
	}

}
