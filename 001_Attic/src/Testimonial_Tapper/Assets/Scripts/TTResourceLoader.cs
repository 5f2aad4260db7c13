using UnityEngine;

public class TTResourceLoader<T> : TTLoader<T> where T : class {
	string m_path;
	bool m_destroyOnRelease;
	T m_loadedObject;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTResourceLoader(string path, bool destroyOnRelease) {
		m_path = path;
		m_destroyOnRelease = destroyOnRelease;
	}

	public T LoadedObject {
		get{
			return m_loadedObject;
		}
	}

	public void LoadObject() {
		m_loadedObject = Resources.Load(m_path, typeof(T)) as T;
		if(m_loadedObject == null){
			Debug.LogWarning("[" + Time.time + "] " + GetType() + "::LoadObject no resource at '" + m_path + "'");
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
		if(m_destroyOnRelease && m_loadedObject != null){
			Object.Destroy(m_loadedObject as Object);
		}
		m_loadedObject = null;
	}
}
