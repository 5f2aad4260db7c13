using System.Collections.Generic;
public interface PaidStoreModel : LoadableModel, CoLoadableModel, Model
{
    SongPackModel SelectedSongPack { get; set; }
    List<SongPackModel> SongPacks { get; } 

    SongPackModel GetSongPackById(string id);
    bool HasSong(SongModel song);
}
