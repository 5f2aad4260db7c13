public class CheckHandleService {
	public static string CHECK_HANDLE	= "checkHandle";
	public static string PARAM_HANDLE	= "handle";

	public CheckHandleRequest CheckHandle(string uuid, string handle) {
		TWRequestBuilder builder = new TWRequestBuilder(CHECK_HANDLE)
			.AddParam(TWParam.UUID, uuid)
			.AddParam(PARAM_HANDLE, handle);
		return new CheckHandleRequest(builder.Execute());
	}
}
