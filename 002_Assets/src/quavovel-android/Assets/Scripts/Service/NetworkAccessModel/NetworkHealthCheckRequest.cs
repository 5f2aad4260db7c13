using QuameVio.Service;

public interface NetworkHealthCheckRequest : ServiceRequest
{
	bool IsNetworkAvailable { get; }
}
