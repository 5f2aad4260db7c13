/*
 * Component that stores the song chosen for the credits screen.
 */
using UnityEngine;

public class TWSongCreditsModel : MonoBehaviour, SongCreditsModel{
    public SongModel Song {get; set;}
}
