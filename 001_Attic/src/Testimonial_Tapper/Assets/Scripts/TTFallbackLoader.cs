public class TTFallbackLoader<T> : TTLoader<T> {
	TTLoader<T>[] m_loaders;
	int m_curLoader;
	TTLoader<T> m_succeededLoader;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTFallbackLoader(TTLoader<T>[] loaders) {
		m_loaders = loaders;
	}

	public T LoadedObject {
		get{
			return m_succeededLoader != null ? m_succeededLoader.LoadedObject : default(T);
		}
	}

	public void LoadObject() {
		m_curLoader = -1;
		LoadNext();
	}

	public void DestroyLoadedObject() {
		if(m_succeededLoader != null){
			m_succeededLoader.DestroyLoadedObject();
		}
	}

	void LoadNext() {
		m_curLoader++;
		if(m_curLoader >= m_loaders.Length){
			if(LoadFailed != null){
				LoadFailed(this, new TTLoaderEventArgs<T>(this));
			}
			return;
		}
		TTLoader<T> loader = m_loaders[m_curLoader];
		loader.LoadSucceeded += OnLoaderSucceeded;
		loader.LoadFailed += OnLoaderFailed;
		loader.LoadObject();
	}

	void OnLoaderSucceeded(object sender, TTLoaderEventArgs<T> args) {
		args.Loader.LoadSucceeded -= OnLoaderSucceeded;
		args.Loader.LoadFailed -= OnLoaderFailed;
		m_succeededLoader = args.Loader;
		if(LoadSucceeded != null){
			LoadSucceeded(this, new TTLoaderEventArgs<T>(this));
		}
	}

	void OnLoaderFailed(object sender, TTLoaderEventArgs<T> args) {
		args.Loader.LoadSucceeded -= OnLoaderSucceeded;
		args.Loader.LoadFailed -= OnLoaderFailed;
		LoadNext();
	}
}
