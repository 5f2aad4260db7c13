// Stand-in for the Unity engine's Component: a part of a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		private GameObject m_gameObject;

		internal void Attach(GameObject go) { m_gameObject = go; }

		public GameObject gameObject { get { return m_gameObject; } }

		public Transform transform { get { return m_gameObject.transform; } }

		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }

		public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }

		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }

		public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }


		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			if (m_gameObject != null) m_gameObject.RemoveComponent(this);
		}
	}
}
