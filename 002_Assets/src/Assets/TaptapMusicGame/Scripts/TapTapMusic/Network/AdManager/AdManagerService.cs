/*
 * Abstract component whose subclasses build the request that fetches ads.
 */
using UnityEngine;

public abstract class AdManagerService : MonoBehaviour {
	
	public abstract AdManagerRequest GetAdsByDeviceID();
}
