using UnityEngine;

/// <summary>
/// Places one instance of a prefab as a child of this
/// GameObject and manages it.
/// </summary>
public class PrefabGenericObjectPlacement<T> : MonoBehaviour where T : Component
{
	public T m_prefab;
	T m_managedObject;

	public T ManagedObject
	{
		get{
			if(m_managedObject == null){
				m_managedObject = m_prefab != null ? (T)Instantiate(m_prefab) : new GameObject(typeof(T).Name).AddComponent<T>();
				m_managedObject.transform.parent = transform;
				m_managedObject.transform.localPosition = Vector3.zero;
				ConfigureObject(m_managedObject);
			}
			return m_managedObject;
		}
	}

	public void Delete()
	{
		if(m_managedObject != null){
			Destroy(m_managedObject.gameObject);
			m_managedObject = null;
		}
	}

	protected virtual void ConfigureObject(object o)
	{
	}
}
