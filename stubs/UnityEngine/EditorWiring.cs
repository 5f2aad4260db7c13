// Stand-in for the Unity editor's wiring of serialized fields (there are no scene or prefab files here).
// Each null public field whose type is a concrete Component is filled as the editor's links would be:
// with the component of that type on an enclosing object or on one of the scene's declared root objects
// where there is one, else with a new child GameObject named after the field, carrying that component.
// Fields of abstract or interface types stay null. The host declares a scene's objects between
// BeginScene and EndScene; an object made later under a scene object (a prefab's instance) is wired as
// it is made, while a root object made by code (a service) is left as the code makes it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EditorWiring
	{
		public static bool Enabled;

		private static readonly List<GameObject> s_sceneObjects = new List<GameObject>();
		private static bool s_deferring;

		public static void BeginScene()
		{
			s_sceneObjects.Clear();
			s_deferring = true;
		}

		/** Declares an object of the scene: it starts inactive until EndScene wires and activates it. */
		public static GameObject Declare(string name, params Type[] components)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			foreach (Type t in components) go.AddComponent(t);
			s_sceneObjects.Add(go);
			return go;
		}

		public static void EndScene()
		{
			s_deferring = false;
			bool enabled = Enabled;
			Enabled = true;
			List<GameObject> roots = new List<GameObject>(s_sceneObjects);
			foreach (GameObject go in roots)
				foreach (Component c in go.GetComponents(typeof(Component))) Wire(c);
			Enabled = enabled;
			foreach (GameObject go in roots) go.SetActive(true);
		}

		/** Unity's scene change: destroys the objects of the scene left, but those kept with DontDestroyOnLoad. */
		public static void UnloadScene()
		{
			foreach (GameObject go in GameObject.All.ToArray())
				if (go.transform.parent == null && !go.m_keepOnLoad) Object.Destroy(go);
		}

		internal static void Added(Component c)
		{
			if (Enabled && !s_deferring && c.transform.parent != null) Wire(c);
		}

		private static void Wire(Component c)
		{
			if (c is Transform) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.ContainsGenericParameters) continue;
				Object cur = f.GetValue(c) as Object;
				if (cur != null) continue;
				f.SetValue(c, Find(c, t) ?? Create(c, f.Name, t));
			}
		}

		private static Component Find(Component owner, Type t)
		{
			for (Transform p = owner.transform; p != null; p = p.parent)
			{
				Component found = p.GetComponent(t);
				if (found != null && found != owner) return found;
			}
			foreach (GameObject go in s_sceneObjects)
			{
				if (go.transform.parent != null) continue;
				Component found = go.GetComponent(t);
				if (found != null && found != owner) return found;
			}
			return null;
		}

		private static Component Create(Component owner, string name, Type t)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = owner.transform;
			return t == typeof(Transform) ? go.transform : go.AddComponent(t);
		}
	}
}
