/*
 * Keeps the player's current location. The base class loads it from the service through
 * CreateLoadRequest and ProcessSuccessResponse, and UpdateLocation or ForgetLocation change it
 * locally. With save set, a coroutine also stores the new location on the server, or forgets it
 * when null, and then records it among recent locations.
 */
using System;
using System.Collections;
using UnityEngine;

public class TWCurrentLocationModel : AbstractTWSModel<GetUserLocationInfoRequest>, CurrentLocationModel
{
    public LocationService m_locationService;

    protected TWLocationInfo m_locationInfo;
	
	public Type ServiceType { get { return typeof(CurrentLocationModel); } }

    public void UpdateLocation(TWLocationInfo location, bool save) {
        m_locationInfo = location;
        if (save) {
            StartCoroutine(SaveUserLocation(location));
        }
        // The notification goes out before any save finishes, so listeners see the new value even
        // if saving later fails.
        NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.CURRENT_LOCATION_UPDATED);
    }

	private IEnumerator SaveUserLocation(TWLocationInfo location)
	{
		SaveUserLocationRequest req = null;
		if (location != null) {
			req = GetLocationService().SaveUserLocation(AccountModel.UUID, location.Latitude, location.Longitude);
		}
		else {
			req = GetLocationService().ForgetUserLocation(AccountModel.UUID);
		}
		yield return StartCoroutine(req.Execute(this));
		// Runs whether or not the request failed, and also with null after a forget; errors are
		// only logged.
		ServiceLocator.Get.GetService<RecentLocationsModel>().AddLocation(location);
		if (req.IsError) {
			Debug.Log(GetType() + "::SaveUserLocation ERROR:" + req.Error + "\nreq=" + req.Url + "\nres=" + req.ResponseText);
		}
	}
	public void ForgetLocation(bool save) {
		UpdateLocation(null, save);
	}

	protected override GetUserLocationInfoRequest CreateLoadRequest()
	{
		return GetLocationService().GetUserLocation(AccountModel.UUID);
	}

	protected override void ProcessSuccessResponse(GetUserLocationInfoRequest req)
	{
		m_locationInfo = req.LocationInfo;
	}

	protected override void DoUnload()
	{
		m_locationInfo = null;
	}

    #region LocationModel
    public TWLocationInfo LocationInfo { get { return m_locationInfo; } }
    public bool IsLocationSet { get { return m_locationInfo != null; } }
    #endregion LocationModel
	
	/// <summary>
	/// Uses the component assigned to the public field, or adds one to this GameObject on first
	/// use.
	/// </summary>
	protected LocationService GetLocationService() {
		if (m_locationService == null) {
			m_locationService = gameObject.AddComponent<LocationService>();
		}
		return m_locationService;
	}
}
