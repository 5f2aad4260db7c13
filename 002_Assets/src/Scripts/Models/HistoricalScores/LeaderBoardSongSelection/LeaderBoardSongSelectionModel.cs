/*
 * Builds the song list for leaderboard selection inside a coroutine. It fails at once without a
 * network connection. Otherwise it loads the store and song library models on demand, then merges
 * the store's songs with any preloaded library songs whose Id is not already present. A failure in
 * either dependency is reported as this model's own error.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class LeaderBoardSongSelectionModel : AbstractCoLoadableModel {
    /// <summary>
    /// Null until a load succeeds and again after DoUnload, so AllSongs returns null in between.
    /// </summary>
    private List<SongModel> m_songs = null;

    public List<SongModel> AllSongs { get { return m_songs; } }

    protected override IEnumerator DoLoadCoroutine()
    {
        NetworkAccessModel networkAccess = ServiceLocator.Get.GetService<NetworkAccessModel>();
        if (!networkAccess.CheckAndUpdateNetworkReachability())
        {
            // This branch never yields, so the coroutine ends right after reporting the failure.
            LoadFail(ErrorType.NO_NETWORK, "No Connection");
        }
        else
        {
            StoreModel store = ServiceLocator.Get.GetService<StoreModel>();
            if (!store.IsLoaded)
            {
                yield return StartCoroutine(store.LoadCoroutine());
                if (store.IsError)
                {
                    LoadFail(store.ErrorType, store.ErrorMessage);
                    // Stop here so LoadSuccess is never reached after LoadFail.
                    yield break;
                }
            }

            SongLibraryModel library = ServiceLocator.Get.GetService<SongLibraryModel>();
            if (!library.IsLoaded)
            {
                yield return StartCoroutine(library.LoadCoroutine());
                if (library.IsError)
                {
                    LoadFail(library.ErrorType, library.ErrorMessage);
                    yield break;
                }
            }

            // A new list, so adding preloaded songs leaves the store's list unchanged. Example:
            // store Ids 1 and 2 with preloaded Ids 2 and 3 give 1, 2, 3, since Id 2 is found by
            // the inner scan and skipped.
            List<SongModel> songs = new List<SongModel>(store.AllSongs);
            foreach (LibrarySongModel preSong in library.PreloadedSongs)
            {
                bool inList = false;
                foreach (SongModel s in songs)
                {
                    if (preSong.Id == s.Id)
                    {
                        inList = true;
                        break;
                    }
                }
                if (!inList)
                {
                    songs.Add(preSong);
                }
            }
            m_songs = songs;
            
            LoadSuccess();
        }
    }

    protected override void DoUnload()
    {
        m_songs = null;
    }
}
