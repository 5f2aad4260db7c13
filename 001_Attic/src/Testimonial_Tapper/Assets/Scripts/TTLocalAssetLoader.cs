using UnityEngine;

public class TTLocalAssetLoader<T> : TTLoader<T> where T : class {
	T m_asset;
	T m_loadedObject;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTLocalAssetLoader(T asset, MonoBehaviour owner) {
		m_asset = asset;
	}

	public T LoadedObject {
		get{
			return m_loadedObject;
		}
	}

	public void LoadObject() {
		m_loadedObject = m_asset;
		if(m_asset == null){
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
