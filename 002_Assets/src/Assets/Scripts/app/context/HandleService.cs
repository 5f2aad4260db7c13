/// <summary>
/// Handle service in which each call takes a uuid and returns a request object.
/// </summary>
public interface HandleService
{
    SuggestedHandlesRequest GetSuggestedHandles(string uuid, string desiredHandle);
    GetHandleRequest GetHandle(string uuid);
    SetHandleRequest SetHandle(string uuid, string desiredHandle);
}
