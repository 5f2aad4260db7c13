using UnityEngine;
public interface GPSLocationModel : LoadableModel, CoLoadableModel, Model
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
