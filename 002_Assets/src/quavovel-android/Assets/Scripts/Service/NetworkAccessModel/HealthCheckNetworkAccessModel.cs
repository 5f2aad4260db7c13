using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Network access that trusts the device until a request reports the service
/// unreachable; from then on it is unreachable until a health check request
/// gets an answer. A check starts when reachability is asked for while the
/// device has a network.
/// </summary>
public abstract class HealthCheckNetworkAccessModel : MonoBehaviour, NetworkAccessModel
{
	public event Action<NetworkAccessModel, EventArgs> NetworkReachabilityUpdate;

	private bool m_isNetworkReachable = true;
	private bool m_isHealthCheckRunning;

	public bool IsNetworkReachable
	{
		get{ return m_isNetworkReachable; }
	}

	public bool CheckAndUpdateNetworkReachability()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			SetNetworkReachable(false);
		}
		else if (!m_isNetworkReachable && !m_isHealthCheckRunning) {
			StartCoroutine(HealthCheck());
		}
		return m_isNetworkReachable;
	}

	public void ReportNetworkUnreachable()
	{
		SetNetworkReachable(false);
	}

	protected abstract NetworkHealthCheckRequest CreateHealthCheckRequest();

	private IEnumerator HealthCheck()
	{
		m_isHealthCheckRunning = true;
		NetworkHealthCheckRequest req = CreateHealthCheckRequest();
		yield return StartCoroutine(req.Execute(this));
		m_isHealthCheckRunning = false;
		SetNetworkReachable(req.IsNetworkAvailable);
	}

	private void SetNetworkReachable(bool reachable)
	{
		if (reachable == m_isNetworkReachable) {
			return;
		}
		m_isNetworkReachable = reachable;
		if (NetworkReachabilityUpdate != null) {
			NetworkReachabilityUpdate(this, EventArgs.Empty);
		}
	}
}
