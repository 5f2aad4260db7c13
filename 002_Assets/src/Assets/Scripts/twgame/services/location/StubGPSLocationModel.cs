/// <summary>
/// Exposes the base's configured location through the GPSLocationModel interface, adding nothing
/// else.
/// </summary>
public class StubGPSLocationModel : AbstractStubLocationModel, GPSLocationModel
{
    #region LocationModel
    TWLocationInfo GPSLocationModel.LocationInfo { get { return LocationInfo; } }
    bool GPSLocationModel.IsLocationSet { get { return IsLocationSet; } }
    #endregion LocationModel
}
