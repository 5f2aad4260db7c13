public class TWHandleService : HandleService
{
    public static string GET_HANDLE			= "getHandle";
    public static string SET_HANDLE			= "setHandle";
    public static string SUGGEST_HANDLES	= "suggestHandles";
    public static string PARAM_HANDLE		= "handle";

    public SuggestedHandlesRequest GetSuggestedHandles(string uuid, string desiredHandle)
    {
        TWRequestBuilder builder = new TWRequestBuilder(SUGGEST_HANDLES)
            .AddParam(TWParam.UUID, uuid)
            .AddParam(PARAM_HANDLE, desiredHandle ?? string.Empty);
        return new SuggestedHandlesRequest(builder.Execute());
    }

    public GetHandleRequest GetHandle(string uuid)
    {
        TWRequestBuilder builder = new TWRequestBuilder(GET_HANDLE)
            .AddParam(TWParam.UUID, uuid);
        return new GetHandleRequest(builder.Execute());
    }

    public SetHandleRequest SetHandle(string uuid, string desiredHandle)
    {
        TWRequestBuilder builder = new TWRequestBuilder(SET_HANDLE)
            .AddParam(TWParam.UUID, uuid)
            .AddParam(PARAM_HANDLE, desiredHandle);
        return new SetHandleRequest(builder.Execute());
    }
}
