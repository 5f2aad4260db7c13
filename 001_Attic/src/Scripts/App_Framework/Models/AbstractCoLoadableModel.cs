using UnityEngine;
using System;
using System.Collections;

public abstract class AbstractCoLoadableModel : MonoBehaviour, LoadableModel, CoLoadableModel
{
	bool m_isLoaded = false;
	bool m_isLoadInProgress = false;
	bool m_isError = false;
	ErrorType m_errorType = ErrorType.NONE;
	string m_errorMessage;
	float m_loadedTime;
	Coroutine m_load;

	public event EventHandler LoadSucceeded;

	public event EventHandler LoadFailed;

	public bool IsLoaded
	{
		get{
			return m_isLoaded;
		}
	}

	public bool IsLoadInProgress
	{
		get{
			return m_isLoadInProgress;
		}
	}

	public bool IsError
	{
		get{
			return m_isError;
		}
	}

	public ErrorType ErrorType
	{
		get{
			return m_errorType;
		}
	}

	public string ErrorMessage
	{
		get{
			return m_errorMessage;
		}
	}

	public virtual float TTL
	{
		get{
			return float.MaxValue;
		}
	}

	public bool IsExpired
	{
		get{
			return !m_isLoaded || Time.time - m_loadedTime >= TTL;
		}
	}

	public void Load()
	{
		StartCoroutine(LoadCoroutine());
	}

	public IEnumerator LoadCoroutine()
	{
		if(m_isLoadInProgress){
			while(m_isLoadInProgress){
				yield return null;
			}
			yield break;
		}
		m_isLoadInProgress = true;
		ClearError();
		Coroutine load = m_load = StartCoroutine(DoLoadCoroutine());
		yield return load;
		// an Unload stopped this load, and maybe started another
		if(m_load == load){
			m_isLoadInProgress = false;
		}
	}

	public virtual void Reload()
	{
		Unload();
		Load();
	}

	public void Unload()
	{
		StopCoroutine(m_load);
		m_load = null;
		DoUnload();
		Unloaded();
	}

	protected abstract IEnumerator DoLoadCoroutine();

	protected abstract void DoUnload();

	protected void LoadSuccess()
	{
		SetIsLoaded(true);
		NotifyUpdate(true);
	}

	protected void LoadFail(ErrorType errorType, string errorMessage)
	{
		m_isLoaded = false;
		m_isError = true;
		m_errorType = errorType;
		m_errorMessage = errorMessage;
		NotifyUpdate(false);
	}

	protected void ClearError()
	{
		m_isError = false;
		m_errorType = ErrorType.NONE;
		m_errorMessage = null;
	}

	protected void SetIsLoaded(bool isLoaded)
	{
		m_isLoaded = isLoaded;
		if(isLoaded){
			m_loadedTime = Time.time;
		}
	}

	protected void Unloaded()
	{
		m_isLoaded = false;
		m_isLoadInProgress = false;
	}

	protected void NotifyUpdate(bool success)
	{
		EventHandler handler = success ? LoadSucceeded : LoadFailed;
		if(handler != null){
			handler(this, EventArgs.Empty);
		}
	}
}
