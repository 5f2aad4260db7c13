using System.Collections;
using System.IO;
using UnityEngine;

public class TTWWWLoader<T> : TTLoader<T> where T : class {
	string m_url;
	MonoBehaviour m_coroutineMgr;
	FileInfo m_cacheFile;
	bool m_useCache;
	T m_loadedObject;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTWWWLoader(string url, MonoBehaviour coroutineMgr) : this(url, coroutineMgr, null, false) {
	}

	public TTWWWLoader(string url, MonoBehaviour coroutineMgr, FileInfo cacheFile, bool useCache) {
		m_url = url;
		m_coroutineMgr = coroutineMgr;
		m_cacheFile = cacheFile;
		m_useCache = useCache;
	}

	public T LoadedObject {
		get{
			return m_loadedObject;
		}
	}

	public void LoadObject() {
		m_coroutineMgr.StartCoroutine(DoLoadObject());
	}

	public void DestroyLoadedObject() {
		if(m_loadedObject != null){
			Object.Destroy(m_loadedObject as Object);
			m_loadedObject = null;
		}
	}

	IEnumerator DoLoadObject() {
		bool fromCache = m_useCache && m_cacheFile != null && m_cacheFile.Exists;
		WWW www = new WWW(fromCache ? TTUtils.FileToUrl(m_cacheFile) : m_url);
		yield return www;

		if(www.error != null){
			Debug.LogWarning("[" + Time.time + "] " + GetType() + "::DoLoadObject error loading '" + www.url + "': " + www.error);
			if(LoadFailed != null){
				LoadFailed(this, new TTLoaderEventArgs<T>(this));
			}
			www.Dispose();
			yield break;
		}

		if(!fromCache && m_cacheFile != null){
			m_cacheFile.Directory.Create();
			File.WriteAllBytes(m_cacheFile.FullName, www.bytes);
		}
		m_loadedObject = www.texture as T;
		www.Dispose();
		if(LoadSucceeded != null){
			LoadSucceeded(this, new TTLoaderEventArgs<T>(this));
		}
	}
}
