/*
 * An ad manager that shows no ads. It never intercepts a place, its start and stop hooks are
 * empty, and it only records whether it has been started.
 */
using UnityEngine;


public class NoActionAdManager : MonoBehaviour, AdManager {
	private bool			m_serviceInit;
	private	Place			m_afterAdPlace;
	
	public void StartService() {
		Debug.Log("[" + Time.time + "] " + GetType() + "::StartService()");
		lock(this) {	
			// The flag makes repeated StartService calls run DoStartService only once, until
			// StopService clears it.
			if (!m_serviceInit) {
				DoStartService();
				m_serviceInit = true;
			}
		}
	}
	
	public void StopService() {
		Debug.Log("[" + Time.time + "] " + GetType() + "::StopService()");
		if (m_serviceInit) {
			DoStopService();
			m_serviceInit = false;
		}
	}

	public bool InterceptsPlace(Place p) {
		Debug.Log("[" + Time.time + "] " + GetType() + "::InterceptsPlace()");
		return false;
	}
	
	public void OnApplicationPause(bool tf) {
		// On resume, tf is false. The pending place is cleared before navigating, so a later
		// resume does not go there again.
		if(!tf && m_afterAdPlace != null) {
			Place afterAdPlace = m_afterAdPlace;
			m_afterAdPlace = null;
			
			ServiceLocator.Get.GetService<AppController>().GoToPlace(afterAdPlace);
		}
	}
	
	
	
	protected void DoStartService() {
		
	}
	
	protected void DoStopService() {
	}
}
