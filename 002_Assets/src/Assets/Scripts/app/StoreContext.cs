/*
 * Store subview and sort enums plus the store model: the active filter and subview, the selected
 * pack, song lists grouped by ownership, and pack purchase, fulfillment and restore.
 */
using System.Collections.Generic;

/// <summary>
/// The values are set explicitly, so UNSET is 0, the default of the enum, and an unassigned field
/// reads as UNSET.
/// </summary>
[System.Serializable]
public enum StoreSubViewType {
    // DON'T MAKE ANY CHANGES TO THE ORDER
    // OTHERWISE SHIT WILL BREAK
    UNSET=0,
    LIBRARY=1,
    PAID=2,
    FREE=3
};

[System.Serializable]
public enum StoreSubviewSortType {
    /// <summary>
    /// The values come from declaration order, BY_POPULARITY 0, BY_RELEASE_DATE 1 and BY_NAME 2, so
    /// reordering changes them and the default.
    /// </summary>
    BY_POPULARITY,
    BY_RELEASE_DATE,
    BY_NAME
};

public interface StoreModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    string ActiveFilter { get; set; }
    StoreSubViewType ActiveSubview { get; set; }
    SongPackModel SelectedSongPack { get; set; }
    List<SongPackModel> SongPacks { get; }
    SongModel GetSongById(string id);
    List<SongModel> AllSongs { get; }
    List<SongModel> FreeSongs { get; }
    List<LibrarySongModel> LibrarySongs { get; }
    void PurchasePack(string packId);
    List<SongModel> FreeSongsNotOwned { get; }
    List<SongModel> StoreLibrarySongs { get; }

    SongPackModel GetSongPackFromSongID(string songId);
    SongPackModel GetAnotherSongPackByThisArtist(SongPackModel thisPack); 
    void FulfillSongPackPurchase(string packId);
    void RestoreSongPackPurchase(string packId);
}
