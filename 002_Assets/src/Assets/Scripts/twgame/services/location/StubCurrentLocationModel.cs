/*
 * Serves CurrentLocationModel from the configured fields of its base. UpdateLocation only replaces
 * the location in memory and sends CURRENT_LOCATION_UPDATED, ignoring save, and ForgetLocation
 * does the same with null.
 */
using System;

public class StubCurrentLocationModel : AbstractStubLocationModel, CurrentLocationModel
{
    public StubCurrentLocationModel() {}

    public Type ServiceType { get { return typeof(CurrentLocationModel); } }

    public void UpdateLocation(TWLocationInfo location, bool save) {
        m_locationInfo = location;
        NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.CURRENT_LOCATION_UPDATED);
    }

    public void ForgetLocation(bool save) {
        UpdateLocation(null, save);
    }

    #region LocationModel
    TWLocationInfo CurrentLocationModel.LocationInfo { get { return LocationInfo; } }
    bool CurrentLocationModel.IsLocationSet { get { return IsLocationSet; } }
    #endregion LocationModel
}
