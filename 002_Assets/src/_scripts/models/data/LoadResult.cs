/// <summary>
/// Result object for a load request
/// </summary>
public class LoadResult<T> where T : class
{

	/// <returns>True if the object was loaded, otherwise false</returns>
	public bool IsLoaded {
		// Success is judged only by LoadedObject. A failed load may also leave ErrorMessage null.
		get { return LoadedObject != null; }
	}

	/// <summary>
	/// The loaded object, set only on success
	/// </summary>
	public T LoadedObject {
		get; set;
	}

	/// <summary>
	/// Error message for load failure
	/// </summary>
	public string ErrorMessage {
		get; set;
	}

}
