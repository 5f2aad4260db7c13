/*
 * Song pack model: ID, name, price, ownership and free status, release date and rank, genre, gold
 * note count, an active flag, its songs, and a NotificationManager.
 */
using System;
using TicToc;
using System.Collections.Generic;

public interface SongPackModel : TicToc.Model
{
    string Id { get; }
    string PackName { get; } 
    float Price { get; }
    bool IsOwned { get; set; }
    bool IsFree { get; }
    DateTime ReleaseDate { get; set; }
    int Rank { get; set; }
    int SongQty { get; }
    int GenreID { get; }
    int GoldNotesQty { get; }
    bool IsPackActive { get; set; }
    List<SongModel> Songs { get; }
    NotificationManager NotificationManager
    {
        get;
    }
}
