/*
 * Loads everything the store screen needs and answers queries over it. DoLoadCoroutine checks the
 * network, then loads gold notes, the paid store, the free store and the song library in that
 * order, skipping any already loaded and stopping at the first failure. The query properties
 * combine those service-located models on each access, and a pack purchase runs a StoreService
 * request, may update gold notes, marks the pack and its songs owned and starts downloads, with
 * bus notifications at each stage.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TWStoreModel : AbstractCoLoadableModel, StoreModel
{
	/// <summary>
	/// Each of these properties resolves the service on every access rather than caching it.
	/// </summary>
	private AccountModel AccountModel { 
		get { return ServiceLocator.Get.GetService<AccountModel>(); }
	}

    private SongLibraryModel SongLibraryModel
    {
        get { return ServiceLocator.Get.GetService<SongLibraryModel>(); }
    }

    private PaidStoreModel PaidStoreModel
    {
        get { return ServiceLocator.Get.GetService<PaidStoreModel>(); }
    }

    private FreeStoreModel FreeStoreModel
    {
        get { return ServiceLocator.Get.GetService<FreeStoreModel>(); }
    }

	/// <summary>
	/// The Load* helpers record failure through LoadFail and finish without yield break, so IsError
	/// must be checked after each to stop the sequence.
	/// </summary>
	protected override IEnumerator DoLoadCoroutine() {
		// Go fetch the Store and on success change state to LOADED.
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine() - Loading store.");
		
		// See if we have a network connection.
		NetworkAccessModel networkAccess = ServiceLocator.Get.GetService<NetworkAccessModel>();
		if (!networkAccess.CheckAndUpdateNetworkReachability()) {
			LoadFail(ErrorType.NETWORK, "No Connection");
			yield break;
		}
			
		// Get your gold notes.
		MyGoldNotesModel gn = ServiceLocator.Get.GetService<MyGoldNotesModel>();
		// Gold notes must load before the stores; their error type and message are passed through
		// unchanged.
		if (gn.IsLoaded == false) {
			yield return StartCoroutine(gn.LoadCoroutine());
			if (gn.IsError) {
				LoadFail(gn.ErrorType, gn.ErrorMessage);
				yield break;
			}
		}

		// try downloading paid store
		yield return StartCoroutine(LoadPaidStore());
		if (IsError) {
			yield break;
		}
		
		// Download free store
		yield return StartCoroutine(LoadFreeStore());
		if (IsError) {
			yield break;
		}
		
		// Load the Song library; this is needed for determining the "state" or "ownership" of songs
		yield return StartCoroutine(LoadSongLibrary());
		if (IsError) {
			yield break;
		}
		
		LoadSuccess();
	}

    private IEnumerator LoadPaidStore()
    {
        if (!PaidStoreModel.IsLoaded)
        {
            yield return StartCoroutine(PaidStoreModel.LoadCoroutine());
            if (PaidStoreModel.IsError)
            {
                LoadFail(PaidStoreModel.ErrorType, PaidStoreModel.ErrorMessage);
            }
        }
    }

    private IEnumerator LoadFreeStore()
    {
        if (!FreeStoreModel.IsLoaded)
        {
            yield return StartCoroutine(FreeStoreModel.LoadCoroutine());
            if (FreeStoreModel.IsError)
            {
                LoadFail(FreeStoreModel.ErrorType, FreeStoreModel.ErrorMessage);
            }
        }
    }

	private IEnumerator LoadSongLibrary() {
		if (SongLibraryModel.IsLoaded == false) {
			yield return StartCoroutine(SongLibraryModel.LoadCoroutine());
			if (SongLibraryModel.IsError) {
				LoadFail(SongLibraryModel.ErrorType, SongLibraryModel.ErrorMessage);
			}
		}
	}

	/// <summary>
	/// With no loaded store no request is sent and the failure is reported only as a notification;
	/// otherwise the purchase runs as its own coroutine, so this returns before the server answers.
	/// </summary>
	public void PurchasePack(string packId)
	{
        if (!IsLoaded)
        {
            NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_VERIFICATION_FAILURE,
                new PurchaseVerificationError(ErrorType.HTTP_REQUEST,
                    "Purchase failed (store not loaded)"));
            return;
        }
        
		PurchaseRequest req = ServiceLocator.Get.
                                GetService<StoreService>().
                                PurchasePack(AccountModel.UUID, packId);
        StartCoroutine(ExecutePurchaseRequest(packId, req));
	}

    public string ActiveFilter { get; set; }
    public StoreSubViewType ActiveSubview { get; set; }
    public SongPackModel SelectedSongPack { get; set; }

    public List<SongPackModel> SongPacks
    {
        get { return PaidStoreModel.SongPacks; }
    }

    /// <summary>
    /// Songs in several packs appear once, the first occurrence in pack order winning: packs [s1,
    /// s2] and [s2, s3] give s1, s2 from the first pack, then s3. Song Ids must be non-null, as
    /// Dictionary rejects null keys.
    /// </summary>
    public List<SongModel> AllSongs
    {
        get
        {
            List<SongModel> result = new List<SongModel>();

            Dictionary<string, SongModel> songKeys = new Dictionary<string, SongModel>();
            foreach (SongPackModel pack in SongPacks)
            {
                foreach (SongModel song in pack.Songs)
                {
                    if (!songKeys.ContainsKey(song.Id))
                    {
                        songKeys[song.Id] = song;
                        result.Add(song);
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Returns the first match in pack order, or null when no pack holds the id.
    /// </summary>
    public SongModel GetSongById(string id)
    {
        foreach (SongPackModel pack in SongPacks)
        {
            foreach (SongModel song in pack.Songs)
            {
                if (id == song.Id)
                {
                    return song;
                }
            }
        }
        return null;
    }

    public List<LibrarySongModel> PreloadedSongs
    {
        get { return SongLibraryModel.PreloadedSongs; }
    }

    public List<LibrarySongModel> LibrarySongs
    {
        get { return SongLibraryModel.PlayableSongs; }
    }
    
    public List<SongModel> FreeSongs
    {
        get { return FreeStoreModel.Songs; }
    }
    
    /// <summary>
    /// Works on a copy so FreeStoreModel's list is untouched, and removes backwards so RemoveAt
    /// never shifts an unvisited item: [a owned, b, c owned] leaves [b].
    /// </summary>
    public List<SongModel> FreeSongsNotOwned
    {
        get
        {
            List<SongModel> freeSongsNotOwned = new List<SongModel>(FreeSongs);
            for (int i = freeSongsNotOwned.Count - 1; i >= 0; i--)
            {
                if (freeSongsNotOwned[i].IsOwned)
                {
                    freeSongsNotOwned.RemoveAt(i);
                }
            }
            return freeSongsNotOwned;
        }
    }
    
    /// <summary>
    /// Merges sources in priority order, preloaded, library, songs of owned packs, then owned free
    /// songs, keeping the first entry per Id, so a library copy hides the store copy of the same
    /// song.
    /// </summary>
    public List<SongModel> StoreLibrarySongs
    {
        get
        {
            List<SongModel> result = new List<SongModel>();
            Dictionary<string, SongModel> songKeys = new Dictionary<string, SongModel>();

            foreach (SongModel song in PreloadedSongs)
            {
                if (!songKeys.ContainsKey(song.Id))
                {
                    songKeys[song.Id] = song;
                    result.Add(song);
                }
            }

            foreach (SongModel song in LibrarySongs)
            {
                if (!songKeys.ContainsKey(song.Id))
                {
                    songKeys[song.Id] = song;
                    result.Add(song);
                }
            }

            foreach (SongPackModel pack in SongPacks)
            {
                if (pack.IsOwned)
                {
                    foreach (SongModel song in pack.Songs)
                    {
                        if (!songKeys.ContainsKey(song.Id))
                        {
                            songKeys[song.Id] = song;
                            result.Add(song);
                        }
                    }
                }
            }
            
            foreach (SongModel song in FreeSongs)
            {
                if (song.IsOwned && !songKeys.ContainsKey(song.Id))
                {
                    songKeys[song.Id] = song;
                    result.Add(song);
                }
            }

            // Reading this property has a side effect: every result song whose Id matches a
            // library preview song is set to DOWNLOAD_MISSING.
            var previewSongs = SongLibraryModel.PreviewSongs;
            if (previewSongs.Count > 0 && result.Count > 0)
            {
                foreach(var song in result)
                {
                    bool matchFound = false;
                    foreach(var previewSong in previewSongs)
                    {
                        if(song.Id == previewSong.Id)
                        {
                            matchFound = true;
                        }
                    }

                    if(matchFound)
                    {
                        song.UpdateDownloadState(DownloadState.DOWNLOAD_MISSING);
                    }
                }
            }
            
            return result;
        }
    }

    /// <summary>
    /// Uses Equals on pack.Id, so each pack in the list needs a non-null Id, which
    /// LoadPaidStoreRequest's validation requires.
    /// </summary>
    public SongPackModel GetSongPackById(string id)
    {
        List<SongPackModel> packs = PaidStoreModel.SongPacks;
        if (packs == null)
        {
            return null;
        }
        
        foreach (SongPackModel pack in packs)
        {
            if (pack.Id.Equals(id))
            {
                return pack;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// The request notification goes out before the server call. Gold notes are updated only when
    /// the response carried a credit value, since -1 marks it absent; any other outcome, including
    /// a false purchased flag, sends a failure notification with the request's error.
    /// </summary>
    private IEnumerator ExecutePurchaseRequest(string packId, PurchaseRequest req)
    {
        NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_VERIFICATION_REQUEST, packId);
        yield return StartCoroutine(req.Execute(this));
        if (req.Succcess)
        {
            if (req.GoldNotesAfter != -1)
            {
                ServiceLocator.Get.
                    GetService<MyGoldNotesModel>().
                    UpdateQty(req.GoldNotesAfter, true);
            }
            FulfillSongPackPurchase(packId);
        }
        else
        {
            NotificationBus.Get.Dispatch(
                PurchaseNotifications.PURCHASE_VERIFICATION_FAILURE,
                new PurchaseVerificationError(req.ErrorType, req.Error));
        }
    }

    /// <summary>
    /// Does not stop at the first match, so when a song is in several packs the last pack in list
    /// order is returned; null when none holds it.
    /// </summary>
    public SongPackModel GetSongPackFromSongID(string songId)
    {
        SongPackModel result = null;
        foreach (SongPackModel pack in SongPacks)
        {
            foreach (SongModel song in pack.Songs)
            {
                if (song.Id == songId)
                {
                    result = pack;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// thisSongPack must have at least one song, since its first song's artist is the one compared.
    /// Free packs and thisSongPack itself are skipped, and the last matching pack in list order
    /// wins.
    /// </summary>
    public SongPackModel GetAnotherSongPackByThisArtist(SongPackModel thisSongPack)
    {
        SongPackModel result = null;
        foreach (SongPackModel pack in SongPacks)
        {
            if (!pack.IsFree && pack != thisSongPack)
            {
                foreach (SongModel song in pack.Songs)
                {
                    if (song.Artist == thisSongPack.Songs[0].Artist)
                    {
                        result = pack;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The pack must exist in the paid store, as it is used without a null check; success is
    /// announced before the songs are updated.
    /// </summary>
    public void FulfillSongPackPurchase(string packId)
    {
        NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_VERIFICATION_SUCCESS);

        SongPackModel pack = GetSongPackById(packId);
        pack.IsOwned = true;
        foreach (SongModel song in pack.Songs)
        {
            LibrarySongModel previewSong = SongLibraryModel.GetSongById(song.Id);
            // A library preview copy is deleted and the full song always downloaded; otherwise a
            // download starts only if the song is not already downloaded.
            if (previewSong != null && previewSong.IsPreview)
            {
                SongLibraryModel.DeleteSong(previewSong);
                song.IsOwned = true;
                song.DownloadSong();
            }
            else
            {
                song.IsOwned = true;
                if (song.DownloadState != DownloadState.DOWNLOADED)
                {
                    song.DownloadSong();
                }
            }
        }
        
        NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_COMPLETE_CONFIRMATION_REQUEST);
    }

    /// <summary>
    /// Only logs; no ownership is restored.
    /// </summary>
    public void RestoreSongPackPurchase(string packId)
    {
        Debug.Log("[" + Time.time + "] - " + GetType() +
            "::RestoreSongPackPurchase() - packID - " + packId +
            " - Disabled for now.");
    }

	/// <summary>
	/// Unloading leaves the sub-models and their data in place.
	/// </summary>
	protected override void DoUnload() {
		// purposely empty.
	}
}
