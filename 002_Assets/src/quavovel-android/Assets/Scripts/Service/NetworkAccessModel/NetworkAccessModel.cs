using System;

/// <summary>
/// Whether the game's service can be reached. NetworkReachabilityUpdate is
/// raised when that changes.
/// </summary>
public interface NetworkAccessModel
{
	event Action<NetworkAccessModel, EventArgs> NetworkReachabilityUpdate;

	bool IsNetworkReachable { get; }

	bool CheckAndUpdateNetworkReachability();

	void ReportNetworkUnreachable();
}
