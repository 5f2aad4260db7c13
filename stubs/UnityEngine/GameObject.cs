// Stand-in for the Unity engine's GameObject: a named, activatable holder of components in a tree.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> All = new List<GameObject>();

		private readonly List<Component> m_components = new List<Component>();
		private bool m_activeSelf = true;
		internal bool m_keepOnLoad;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			All.Add(this);
			AddComponent(typeof(Transform));
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}


		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (was != activeInHierarchy) HierarchyActiveChanged();
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform.Children) child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		internal void HierarchyActiveChanged()
		{
			bool on = activeInHierarchy;
			foreach (Component c in m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) mb.ActiveChanged(on);
			}
			foreach (Transform child in transform.Children)
				if (child.gameObject.m_activeSelf) child.gameObject.HierarchyActiveChanged();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.Type) == null) AddComponent(req.Type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			m_components.Add(c);
			EditorWiring.Added(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) mb.Added();
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> res = new List<Component>();
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c) && !c.m_destroyed) res.Add(c);
			return res.ToArray();
		}

		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in transform.Children)
			{
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> res = new List<T>();
			CollectInChildren(res, includeInactive);
			return res.ToArray();
		}

		private void CollectInChildren<T>(List<T> res, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			res.AddRange(GetComponents<T>());
			foreach (Transform child in transform.Children) child.gameObject.CollectInChildren(res, includeInactive);
		}

		// Copies the tree, as Instantiate does: references to objects inside the tree point at their copies.
		internal GameObject Clone()
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> originals = new List<Component>();
			GameObject copy = CloneTree(copies, originals);
			foreach (Component c in originals)
				foreach (System.Reflection.FieldInfo f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
					f.SetValue(copies[c], CopyOf(f.GetValue(c), copies));
			foreach (Component c in originals)
				if (c is MonoBehaviour) ((MonoBehaviour)copies[c]).Added();
			return copy;
		}

		private GameObject CloneTree(Dictionary<Object, Object> copies, List<Component> originals)
		{
			GameObject copy = new GameObject(name);
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.m_activeSelf = m_activeSelf;
			copy.layer = layer;
			copy.tag = tag;
			copy.transform.CopyFrom(transform);
			List<Component> own = new List<Component>();
			foreach (Component c in m_components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.Attach(copy);
				copy.m_components.Add(cc);
				copies[c] = cc;
				own.Add(c);
			}
			foreach (Transform child in transform.Children)
				child.gameObject.CloneTree(copies, originals).transform.parent = copy.transform;
			originals.AddRange(own);
			return copy;
		}

		private static object CopyOf(object value, Dictionary<Object, Object> copies)
		{
			Object o = value as Object;
			Object c;
			if (!ReferenceEquals(o, null)) return copies.TryGetValue(o, out c) ? c : value;
			Array a = value as Array;
			if (a == null || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) return value;
			Array ac = (Array)a.Clone();
			for (int i = 0; i < ac.Length; i++) ac.SetValue(CopyOf(ac.GetValue(i), copies), i);
			return ac;
		}

		internal void RemoveComponent(Component c) { m_components.Remove(c); }

		internal override void OnDestroyed()
		{
			foreach (Transform child in transform.Children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in m_components.ToArray()) if (!(c is Transform)) c.OnDestroyed();
			base.OnDestroyed();
			if (transform.parent != null) transform.parent = null;
			All.Remove(this);
		}
	}
}
