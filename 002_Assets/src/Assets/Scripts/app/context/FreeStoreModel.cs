/*
 * Free store model that lists songs and tests whether a song is among them.
 */
using System.Collections.Generic;
public interface FreeStoreModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    List<SongModel> Songs { get; }
    bool HasSong(SongModel song);
}
