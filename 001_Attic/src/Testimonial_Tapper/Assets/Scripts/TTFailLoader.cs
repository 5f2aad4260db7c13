using System.Collections;
using UnityEngine;

/// <summary>
/// A loader for an object that can't be had: its load fails.
/// </summary>
public class TTFailLoader<T> : TTLoader<T> {
	MonoBehaviour m_coroutineMgr;
	bool m_error;

	public event TTLoaderEventHandler<T> LoadSucceeded;

	public event TTLoaderEventHandler<T> LoadFailed;

	public TTFailLoader(MonoBehaviour coroutineMgr) {
		m_coroutineMgr = coroutineMgr;
	}

	public bool IsError {
		get{
			return m_error;
		}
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
		m_error = true;
		if(LoadFailed != null){
			LoadFailed(this, new TTLoaderEventArgs<T>(this));
		}
	}
}
