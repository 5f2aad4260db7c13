/*
 * Read-only guessed-location model that exposes location info and whether it is set.
 */
using UnityEngine;
public interface GuessedLocationModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    TWLocationInfo LocationInfo {get;}
    bool IsLocationSet { get; }
}
