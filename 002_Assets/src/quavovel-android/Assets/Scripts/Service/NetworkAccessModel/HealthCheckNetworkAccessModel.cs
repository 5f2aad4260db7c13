using System;
using System.Collections;
using UnityEngine;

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
