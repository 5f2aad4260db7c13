using UnityEngine;
using System.Collections;

public class LoadableModelPolling : MonoBehaviour
{
	AbstractCoLoadableModel m_model;
	Coroutine m_polling;

	public AbstractCoLoadableModel Model
	{
		set{
			m_model = value;
		}
	}

	public bool IsPolling
	{
		get{
			return m_polling != null;
		}
	}

	public void StartPolling(bool immediate)
	{
		StopPolling();
		m_polling = StartCoroutine(Poll(immediate));
	}

	public void StopPolling()
	{
		if(m_polling != null){
			StopCoroutine(m_polling);
			m_polling = null;
		}
	}

	IEnumerator Poll(bool immediate)
	{
		if(!immediate){
			yield return new WaitForSeconds(m_model.TTL);
		}
		while(true){
			yield return StartCoroutine(m_model.LoadCoroutine());
			yield return new WaitForSeconds(m_model.TTL);
		}
	}
}
