/*
 * Abstract component whose subclasses build download-URL requests for a pack, an account's song,
 * or a song preview.
 */
using System;

using UnityEngine;


public abstract class DownloadService : MonoBehaviour {
	
	
	public abstract GetPackDownloadUrlsRequest GetPackDownloadUrls(String uuid, String packId);
	
	public abstract GetSongDownloadUrlsRequest GetSongDownloadUrls(String uuid, String songId);

    public abstract GetSongDownloadUrlsPreviewRequest GetPreviewSongDownloadUrlsRequest(String songId);

}
