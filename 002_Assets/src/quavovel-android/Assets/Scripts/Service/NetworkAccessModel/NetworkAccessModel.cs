using System;

public interface NetworkAccessModel
{
	event Action<NetworkAccessModel, EventArgs> NetworkReachabilityUpdate;

	bool IsNetworkReachable { get; }

	bool CheckAndUpdateNetworkReachability();

	void ReportNetworkUnreachable();
}
