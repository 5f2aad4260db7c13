using UnityEngine;

public class PrefabGenericObjectPlacement<T> : MonoBehaviour where T : Component
{
	T m_managedObject;

	public T ManagedObject
	{
		get{
			if(m_managedObject == null){
				GameObject go = new GameObject(name);
				go.transform.parent = transform;
				m_managedObject = go.AddComponent<T>();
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
