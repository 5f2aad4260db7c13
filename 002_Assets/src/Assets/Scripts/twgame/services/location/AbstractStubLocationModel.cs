/*
 * Supplies a location set in public fields rather than looked up. Loading waits m_fakeLoadTime
 * seconds, then copies the city, state, country and coordinates into a new TWLocationInfo unless
 * m_leaveLocationUnset is true. Unloading clears it, so IsLocationSet reads false until the next
 * load.
 */
using System.Collections;
using UnityEngine;

public abstract class AbstractStubLocationModel : AbstractCoLoadableModel
{
    public bool m_leaveLocationUnset = false;
    public string m_countryName;
    public string m_stateName;
    public string m_cityName;
    public float m_latitude;
    public float m_longitude;
    public float m_fakeLoadTime = 0.1f;

    protected TWLocationInfo m_locationInfo;

    protected AbstractStubLocationModel() {}

    protected override IEnumerator DoLoadCoroutine()
    {
        yield return new WaitForSeconds(m_fakeLoadTime);
        if (!m_leaveLocationUnset) {
            var info = new TWLocationInfo();
            info.CityName = m_cityName;
            info.StateName = m_stateName;
            info.CountryName = m_countryName;
            info.Latitude = m_latitude;
            info.Longitude = m_longitude;
            m_locationInfo = info;
        }
        // Success is reported even when the location was left unset, so callers still need
        // IsLocationSet.
        LoadSuccess();
    }

    protected override void DoUnload()
    {
        m_locationInfo = null;
    }

    #region LocationModel
    public TWLocationInfo LocationInfo { get { return m_locationInfo; } }
    public bool IsLocationSet { get { return m_locationInfo != null; } }
    #endregion LocationModel
}
