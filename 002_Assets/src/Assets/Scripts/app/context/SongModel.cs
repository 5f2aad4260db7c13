/*
 * Song contract covering metadata, ownership, rank and difficulty, plus a download lifecycle:
 * DownloadSong or DownloadSongForPreview, then separate calls that feed in the download state, the
 * progress and any errors.
 */
using UnityEngine;

public interface SongModel : TicToc.Model
{
    NotificationManager NotificationManager{ get; }
    string Id { get; set; }
    string Credits { get; set; }
    DifficultyLevelModel GetDifficultyLevel(int level);
    int DifficultyLevel { get; set; }
    int Rank { get; set; }

    string StreamingSampleUrl { get; }
    string Title { get; set; }
    string Artist { get; set; }
    string Album { get; set; }
    bool IsOwned { get; set; }
    string ArtistAmazonUrl { get; }
    DownloadState DownloadState { get; }
    void DownloadSong();
    void DownloadSongForPreview();
    /// <summary>
    /// Returns a loader for the thumbnail as a Texture2D, while ThumbnailFilePath gives the file
    /// location on its own.
    /// </summary>
    TTLoader<Texture2D> CreateThumbnailLoader();
    string ThumbnailFilePath { get; }
    void UpdateDownloadState(DownloadState ds);
    void UpdateDownloadProgress(float pct);
    void HandleDownloadError(SongDownloadError error);

    bool IsSongActive
    {
        get;
        set;
    }
}
