/*
 * Finds the device location by GPS and names it through a lookup on the service. Loading fails at
 * once without network. Otherwise GPS updates start, and a timeout, a failed GPS, a (0,0) fix or a
 * failed lookup each hands over to GuessedLocationModel, whose result or error becomes this
 * model's. GPS updates stay on through that fallback and are stopped in the finally block when the
 * load ends.
 */
using System.Collections;
using UnityEngine;

public class UnityGPSLocationModel : AbstractCoLoadableModel, GPSLocationModel
{
    public LocationService m_locationService;
    private TWLocationInfo m_locationInfo;
    /// <summary>
    /// Upper bound on GPS start-up; if Time.time is 5.0 at the start, polling stops by 25.0.
    /// </summary>
    private float m_gpsTimeoutSeconds = 20;

    #region LocationModel
    public TWLocationInfo LocationInfo { get { return m_locationInfo; } }
    public bool IsLocationSet { get { return m_locationInfo != null; } }
    #endregion LocationModel

    protected override IEnumerator DoLoadCoroutine()
    {
        var networkAccessModel = ServiceLocator.Get.GetService<NetworkAccessModel>();
        // Without reachability the load fails with a CONNECTION error and no fallback is tried.
        if (!networkAccessModel.CheckAndUpdateNetworkReachability()) {
            LoadFail(ErrorType.CONNECTION, "No Connection");
            yield break;
        }
        Debug.Log("[" + Time.time + "] " + GetType() + "::DoLoadCoroutine() Starting GPS updates...");
        try {
            iPhoneSettings.StartLocationServiceUpdates();
            
            // Determine how long to wait for GPS to initialize
            var gpsTimeout = Time.time + m_gpsTimeoutSeconds;
            // Polls every 0.3 seconds while the service reports Initializing and the deadline has
            // not passed.
            while (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing && Time.time < gpsTimeout) {
                yield return new WaitForSeconds(.3f);
            }
            
            // GPS timed out; fallback to guessing location
            if (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Initializing) {
                Debug.Log("[" + Time.time + "] " + GetType() + "::DoLoadCoroutine() Timed out waiting for GPS to init...");
                yield return StartCoroutine(FallbackToGuessLocation());
                yield break;
            }
            
            // GPS failed; fallback to guessing location
            if (iPhoneSettings.locationServiceStatus == LocationServiceStatus.Failed) {
                Debug.Log("[" + Time.time + "] " + GetType() + "::DoLoadCoroutine() GPS Failed...");
                yield return StartCoroutine(FallbackToGuessLocation());
                yield break;
            }
            
            // GPS succeeded!
            var loc = iPhoneInput.lastLocation;
            
            // Any status other than Initializing or Failed reaches here and is treated as a fix.
            Debug.Log("[" + Time.time + "] " + GetType() + "::DoLoadCoroutine() GPS Succeeded...lat=" + loc.latitude + ", lng=" + loc.longitude);
            if (!IsValid(loc)) {
                Debug.Log("[" + Time.time + "] " + GetType() + "::DoLoadCoroutine() GPS Succeeded but location is invalid: lat=" + loc.latitude + ", lng=" + loc.longitude);
                yield return StartCoroutine(FallbackToGuessLocation());
                yield break;
            }

            // Asks the service to name the place at these coordinates; yielding on Execute waits
            // for the reply.
            var req = GetLocationService().GetLocationInfoForCoordinates(iPhoneInput.lastLocation.latitude, iPhoneInput.lastLocation.longitude);
            yield return StartCoroutine(req.Execute(this));

            // Request failed: fall back to guessing location
            if (req.IsError) {
                yield return StartCoroutine(FallbackToGuessLocation());
                yield break;
            }
			
			HandleGotLocation(req.LocationInfo);
        }
        finally {
            // Runs after success, after each fallback and on each yield break, so updates stop
            // once the load ends.
            iPhoneSettings.StopLocationServiceUpdates();
        }
    }

    private IEnumerator FallbackToGuessLocation() {
        Debug.Log("[" + Time.time + "] " + GetType() + "::FallbackToGuessLocation()...");
        var guessLocModel = ServiceLocator.Get.GetService<GuessedLocationModel>();
        // Loads the guessed-location model through its own coroutine and waits for it before
        // reading its state.
        yield return StartCoroutine(guessLocModel.LoadCoroutine());
        if (guessLocModel.IsError) {
            // The guessed model's error type and message become this model's failure.
            LoadFail(guessLocModel.ErrorType, guessLocModel.ErrorMessage);
            yield break;
        }
        HandleGotLocation(guessLocModel.LocationInfo);
    }
	
	void HandleGotLocation(TWLocationInfo loc) {
        m_locationInfo = loc;
        LoadSuccess();
	}

    /// <summary>
    /// Only a fix of exactly (0,0) counts as no location; a pair with just one zero coordinate is
    /// accepted.
    /// </summary>
    private bool IsValid(LocationInfo loc) {
        if (loc.latitude == 0 && loc.longitude == 0) {
            return false;
        }
        return true;
    }

    protected override void DoUnload()
    {
        m_locationInfo = null;
    }
	
	protected LocationService GetLocationService() {
		if (m_locationService == null) {
			m_locationService = gameObject.AddComponent<LocationService>();
		}
		return m_locationService;
	}
}
