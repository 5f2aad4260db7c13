/// <summary>
/// Loadable model that checks whether a handle is available and reports progress through
/// CheckHandleRequestStatus values.
/// </summary>
public interface CheckHandleModel : LoadableModel {
	string Handle{ get; }

	void CheckHandle(string handle);
	
	CheckHandleRequestStatus CheckHandleRequestStatus{ get; }
}

public enum CheckHandleRequestStatus{
	NONE,
	CHECKING,
	HANDLE_AVAILABLE,
	HANDLE_UNAVAILABLE,
	REQUEST_FAILED
}
