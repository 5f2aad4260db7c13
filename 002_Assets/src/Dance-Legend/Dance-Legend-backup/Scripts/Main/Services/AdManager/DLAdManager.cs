/*
 * Decides when a screen change should be held back for an interstitial ad, and reports Tapjoy
 * actions. StartService subscribes to the song-prepare-ads notification, to avatar config updates
 * and to app unpause, and StopService removes those subscriptions. A finished song arms a flag, so
 * that the next navigation to the song results screen is intercepted if the network is reachable.
 * InterceptsPlace then stores that place, starts a coroutine that requests and shows the MoPub
 * interstitial, and returns true. The stored place is visited when the app unpauses, when MoPub
 * reports failure, or on timeout; places that are not intercepted are tagged with Localytics
 * instead.
 */
using System;
using System.Collections;
using UnityEngine;

public class DLAdManager : MonoBehaviour, AdManager
{
	private bool m_hasVisitedAvatarCustScreen = false;
	private bool m_serviceInit = false;
	private Place m_afterAdPlace = null;
	private bool m_shouldDoMoPub = false;

	/// <summary>
	/// Limit on polling rounds in DoMopubAd. Each round waits for the end of a frame and then one
	/// second, and the check is 'greater than', so 15 allows about sixteen seconds.
	/// </summary>
	private int m_Timeout = 15;

	#region AdManager

	public void StartService()
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::StartService()");
		// The lock and the init flag make repeated StartService calls subscribe only once;
		// StopService resets the flag, so a later start subscribes again.
		lock (this)
		{
			if (!m_serviceInit)
			{
				DoStartService();
				m_serviceInit = true;
				ServiceLocator.Get.GetService<AppController>().ApplicationUnpause += OnApplicationUnpause;
			}
		}
	}

	public void StopService()
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::StopService()");
		if (m_serviceInit)
		{
			DoStopService();
			m_serviceInit = false;
			ServiceLocator.Get.GetService<AppController>().ApplicationUnpause -= OnApplicationUnpause;
		}
	}

	public bool InterceptsPlace(Place p)
	{
		// Remembers a visit to avatar customization, so that OnAvatarConfigUpdated reports the
		// Tapjoy avatar action only after that screen has been seen.
		if (p as DLAvatarCustomizationScreen != null)
		{
			m_hasVisitedAvatarCustScreen = true;
		}

		// The flag is cleared before the network check, so one song completion gives at most one
		// intercept attempt, even when offline.
		if (m_shouldDoMoPub && p as SongResultsScreen != null)
		{
			m_shouldDoMoPub = false;
			if (ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability())
			{
				// The target place is kept so it can be visited after the ad; returning true tells
				// the caller that this navigation was taken over.
				m_afterAdPlace = p;
				Debug.Log("[" + Time.time + "] - " + GetType() + "::InterceptsPlace() - GoToPlace Hijacked. Starting MoPub.");
				StartMopubAd();

				return true;
			}
			else
			{
				// No network. No ad for you!

				Debug.Log("[" + Time.time + "] - " + GetType() + "::InterceptsPlace() - GoToPlace Hijacked. No internet.  Ignoring Mopub.");
				ServiceLocator.Get.GetService<LocalyticsFacade>().TagScreen(p.Name);
				return false;
			}
		}
		else
		{
			ServiceLocator.Get.GetService<LocalyticsFacade>().TagScreen(p.Name);
			return false;
		}
	}

	#endregion

	#region private methods

	public void OnApplicationUnpause(object sender, System.EventArgs args)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnApplicationUnpause " + (m_afterAdPlace != null ? " going to after ad place '" + m_afterAdPlace + "'" : " no after ad place stored"));
		GoToAfterAdPlaceIfSet();
	}

	private void GoToAfterAdPlaceIfSet()
	{
		if (m_afterAdPlace != null)
		{
			// The field is cleared before navigating, so the unpause, failure and timeout paths
			// cannot visit the place twice; StopAllCoroutines ends the polling loop when unpause
			// comes first.
			Place p = m_afterAdPlace;
			m_afterAdPlace = null;
			StopAllCoroutines();
			ServiceLocator.Get.GetService<AppController>().GoToPlace(p);
		}
	}

	protected void DoStartService()
	{
		NotificationBus.Get.RegisterListener<GamePlayNotifications>(GamePlayNotifications.SONG_PREPARE_ADS, OnSongComplete);

		ServiceLocator.Get.GetService<CyneVikModel>().ConfigUpdated += OnAvatarConfigUpdated;
	}

	protected void DoStopService()
	{
		NotificationBus.Get.RemoveListener<GamePlayNotifications>(GamePlayNotifications.SONG_PREPARE_ADS, OnSongComplete);

		ServiceLocator.Get.GetService<CyneVikModel>().ConfigUpdated -= OnAvatarConfigUpdated;
	}

	#region Tapjoy
	private void OnAvatarConfigUpdated(object sender, EventArgs args)
	{
		if (m_hasVisitedAvatarCustScreen && ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability())
		{
			ServiceLocator.Get.GetService<TapjoyFacade>().ActionComplete("YOUR_TAPJOY_AVATAR_ACTION_ID");
            // The handler unsubscribes after its first report, so the avatar action is sent at
            // most once per service start.
            ServiceLocator.Get.GetService<CyneVikModel>().ConfigUpdated -= OnAvatarConfigUpdated;
		}
	}
	#endregion

	#region Mopub Override

	private void OnSongComplete(Notification n)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnSongComplete()");
		ServiceLocator.Get.GetService<TapjoyFacade>().ActionComplete("YOUR_TAPJOY_SONG_COMPLETE_ACTION_ID");
		// Arms the intercept that InterceptsPlace uses on the next visit to the song results
		// screen.
		m_shouldDoMoPub = true;
	}

	private void StartMopubAd()
	{
		StartCoroutine(DoMopubAd());
	}
	
	IEnumerator DoMopubAd()
	{
		Debug.Log("[" + Time.time + "] - " + GetType() + "::DoMopubAd() - Requesting MoPub Ad.");
		ServiceLocator.Get.GetService<MopubService>().RequestInterstitalAd();
		
		yield return new WaitForEndOfFrame();

		int updateCounter = 0;
		bool KeepGoing = true;
		bool AdShown = false;

		do
		{
			updateCounter++;
			yield return new WaitForEndOfFrame();

			yield return new WaitForSeconds(1);

			if (!AdShown)
			{
				// Android only fix - Doesn't work 100% on android due to Unity postion of OnLevelLoaded.

				Debug.Log("[" + Time.time + "] - " + GetType() + "::DoMopubAd() - Android Hack.  Calling ShowInterstitalAd() now.");
				// Show is called once, on the first round after a one-second wait, not right after
				// the request.
				ServiceLocator.Get.GetService<MopubService>().ShowInterstitalAd();
				AdShown = true;
			}

			// The failure check runs every round; on failure the stored place is visited and the
			// loop ends.
			if (ServiceLocator.Get.GetService<MopubService>().DidServiceFail())
			{
				Debug.Log("[" + Time.time + "] - " + GetType() + "::DoMopubAd() - Mopub SDK returned fail.");
				GoToAfterAdPlaceIfSet();
				KeepGoing = false;
			}

			if (updateCounter > m_Timeout)
			{
				Debug.Log("[" + Time.time + "] - " + GetType() + "::DoMopubAd() - Timeout - Mopub failed to load in allocated time.");
				GoToAfterAdPlaceIfSet();
				KeepGoing = false;
			}
		} while (KeepGoing);
	}
	#endregion
	#endregion
}
