public interface TTLoader<T> {
	event TTLoaderEventHandler<T> LoadSucceeded;

	event TTLoaderEventHandler<T> LoadFailed;

	bool IsError { get; }

	T LoadedObject { get; }

	void LoadObject();

	void DestroyLoadedObject();
}
