/*
 * Paid store model with a settable selected pack, the pack list, lookup by ID, and a song
 * membership test.
 */
using System.Collections.Generic;
public interface PaidStoreModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    SongPackModel SelectedSongPack { get; set; }
    List<SongPackModel> SongPacks { get; } 

    SongPackModel GetSongPackById(string id);
    bool HasSong(SongModel song);
}
