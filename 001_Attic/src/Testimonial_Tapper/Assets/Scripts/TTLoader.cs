public interface TTLoader<T> {
	event TTLoaderEventHandler<T> LoadSucceeded;

	event TTLoaderEventHandler<T> LoadFailed;

	T LoadedObject { get; }

	void LoadObject();

	void DestroyLoadedObject();
}
