/*
 * Contract to start or stop an ad service and to test whether it intercepts a place.
 */
using UnityEngine;

public interface AdManager {
	void StartService();
	
	void StopService();
	
	bool InterceptsPlace(Place p);
}
