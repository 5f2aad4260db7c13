using System;

/// <summary>
/// Whether the game's service can be reached. NetworkReachabilityUpdate is
/// raised when that changes.
/// </summary>
public interface NetworkAccessModel
{
	event Action<NetworkAccessModel, EventArgs> NetworkReachabilityUpdate;

	bool IsNetworkReachable { get; }

	/// <summary>
	/// Updates and returns IsNetworkReachable.
	/// </summary>
	bool CheckAndUpdateNetworkReachability();

	/// <summary>
	/// Tells the model that a request could not reach the service.
	/// </summary>
	void ReportNetworkUnreachable();
}
