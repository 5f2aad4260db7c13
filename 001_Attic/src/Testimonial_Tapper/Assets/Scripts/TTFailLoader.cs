using System.Collections;
using UnityEngine;

public class TTFailLoader<T> : TTLoader<T> {
	MonoBehaviour m_coroutineMgr;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTFailLoader(MonoBehaviour coroutineMgr) {
		m_coroutineMgr = coroutineMgr;
	}

	public T LoadedObject {
		get{
			return default(T);
		}
	}

	public void LoadObject() {
		m_coroutineMgr.StartCoroutine(DoLoadObject());
	}

	public void DestroyLoadedObject() {
	}

	IEnumerator DoLoadObject() {
		yield return null;
		if(LoadFailed != null){
			LoadFailed(this, new TTLoaderEventArgs<T>(this));
		}
	}
}
