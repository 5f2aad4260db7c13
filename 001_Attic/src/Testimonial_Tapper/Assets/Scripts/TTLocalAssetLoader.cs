using UnityEngine;

public class TTLocalAssetLoader<T> : TTLoader<T> where T : class {
	T m_asset;
	bool m_error;
	T m_loadedObject;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTLocalAssetLoader(T asset, MonoBehaviour owner) {
		m_asset = asset;
	}

	public bool IsError {
		get{
			return m_error;
		}
	}

	public T LoadedObject {
		get{
			return m_loadedObject;
		}
	}

	public void LoadObject() {
		m_loadedObject = m_asset;
		m_error = m_asset == null;
		if(m_error){
			if(LoadFailed != null){
				LoadFailed(this, new TTLoaderEventArgs<T>(this));
			}
			return;
		}
		if(LoadSucceeded != null){
			LoadSucceeded(this, new TTLoaderEventArgs<T>(this));
		}
	}

	public void DestroyLoadedObject() {
		m_loadedObject = null;
	}
}
