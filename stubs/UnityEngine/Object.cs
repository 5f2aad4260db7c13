// Stand-in for the Unity engine's UnityEngine.Object: the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_name;
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static void Destroy(Object obj)
		{
			if (obj != null) obj.OnDestroyed();
		}

		public static void DestroyImmediate(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go != null) go.m_keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null) return go.Clone();
			Component c = original as Component;
			if (c != null) return c.gameObject.Clone().GetComponent(c.GetType());
			return original;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.All)
			{
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> res = new List<Object>();
			foreach (GameObject go in GameObject.All)
				foreach (Component c in go.GetComponents(type)) res.Add(c);
			return res.ToArray();
		}

		internal virtual void OnDestroyed() { m_destroyed = true; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_destroyed;
			bool bNull = ReferenceEquals(b, null) || b.m_destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object ? this == (Object)o : false; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}
}
