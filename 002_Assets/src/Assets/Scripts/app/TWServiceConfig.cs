/// <summary>
/// Service config contract: the base service URL plus checks for the dev and live environments.
/// </summary>
public interface TWServiceConfig
{
    string ServiceUrl { get; }
    bool IsDev();
    bool IsLive();
}
