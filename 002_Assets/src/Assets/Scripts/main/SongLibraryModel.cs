/*
 * Song library contract: preloaded, library, preview and playable song lists, lookup by ID, adding
 * a song from XML, audio bytes and gameplay data, deletion, thumbnail saving, and saving gameplay
 * results.
 */
using System.Collections.Generic;
using UnityEngine;

public interface SongLibraryModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    List<LibrarySongModel> PreloadedSongs { get; }
    List<LibrarySongModel> LibrarySongs { get; }

    LibrarySongModel GetSongById(string id);
    bool SaveResult(GamePlayModel game);

    /// <summary>
    /// Takes the raw audio bytes and XML together with the length and a preview flag, which
    /// LibrarySongModel also exposes as IsPreview.
    /// </summary>
    void AddSong(SongModel song, string xml, byte[] audio, SongGamePlayData gamePlayData, 
        float length, bool IsPreview);
    void DeleteSong(SongModel s);
    void DeleteAllSongs();
	void SaveThumbnail(SongModel song, byte[] thumbnail);
	List<LibrarySongModel> PlayableSongs { get; }
	List<SongModel> PlayableVerifyingQueuedAndDownloadingSongs { get; }

    bool UnlockAllDifficultyLevels
    {
        get;
    }

    List<LibrarySongModel> PreviewSongs { get; }
}
