using QuameVio.Service;

/// <summary>
/// A request that tells, once executed, whether the service answered.
/// </summary>
public interface NetworkHealthCheckRequest : ServiceRequest
{
	bool IsNetworkAvailable { get; }
}
