/*
 * Mutable holder through which a read operation hands back a song; Reset clears it for reuse.
 */
using UnityEngine;


public class FSReadSongResult
{
    public FSReadSongResult() { }

    public LibrarySongModel Song
    {
        get;
        set;
    }

    public void Reset()
    {
        this.Song = null;
    }
}
