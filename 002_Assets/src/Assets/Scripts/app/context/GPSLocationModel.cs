/*
 * Read-only GPS model that exposes location info and whether a location is set.
 */
using UnityEngine;
public interface GPSLocationModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    TWLocationInfo LocationInfo
    {
        get;
    }
    bool IsLocationSet
    {
        get;
    }
}
