using System.Collections.Generic;
using UnityEngine;

public class GenericObjectPoolComponent<T> : MonoBehaviour where T : Component
{
	public T[] m_prefabs;
	List<T> m_instances = new List<T>();

	public T[] Prefabs
	{
		get{
			return m_prefabs;
		}
	}

	// A free instance, or else a new one made from the prefabs in turn.
	public T GetInstance()
	{
		m_instances.RemoveAll(delegate(T t){ return t == null; });
		foreach(T t in m_instances){
			if(!t.gameObject.activeSelf){
				t.gameObject.SetActive(true);
				return t;
			}
		}
		T made = (T)Instantiate(m_prefabs[m_instances.Count % m_prefabs.Length]);
		made.gameObject.SetActive(true);
		m_instances.Add(made);
		return made;
	}
}
