/*
 * Download contract for song assets, previews, thumbnails and free songs, with cancel and resume.
 * DownloadState lists a song's stages, from missing through verifying, queued and downloading to
 * downloaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public interface DownloadModel : Model
{
	List<SongModel> VerifyingQueuedAndDownloadingSongs{ get; }
	
	void DownloadAssets(SongModel songModel);
	
	void DownloadAssetsForPreview(SongModel songModel);
	
	TTLoader<Texture2D> CreateThumbnailLoader(SongModel songModel);
	
	void PurchaseAndDownloadFreeSong(SongModel songModel);
	
	void CancelDownloadsInProgress();
	
	void ResumeDownloadsInProgress();
}

[Serializable]
public enum DownloadState{
	DOWNLOAD_MISSING, VERIFYING, QUEUED, DOWNLOADING, DOWNLOADED
}
