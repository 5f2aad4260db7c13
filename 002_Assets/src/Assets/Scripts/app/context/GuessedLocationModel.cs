using UnityEngine;
public interface GuessedLocationModel : LoadableModel, CoLoadableModel, Model
{
    TWLocationInfo LocationInfo {get;}
    bool IsLocationSet { get; }
}
