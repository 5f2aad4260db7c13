// Stand-in for the Unity engine's MonoBehaviour: calls Awake/OnEnable/Start/Update/LateUpdate/
// OnDisable/OnDestroy/OnApplicationPause as Unity does (driven by PlayerLoop), and runs coroutines
// and repeated invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

		internal bool m_awoken;
		internal bool m_started;
		internal bool m_live;

		internal bool IsRunning { get { return m_live && !m_destroyed && enabled && gameObject.activeInHierarchy; } }

		internal void Added()
		{
			PlayerLoop.Behaviours.Add(this);
			if (gameObject.activeInHierarchy) ActiveChanged(true);
		}

		internal void ActiveChanged(bool on)
		{
			if (on)
			{
				if (!m_awoken)
				{
					m_awoken = true;
					Call("Awake");
				}
				if (enabled && !m_live)
				{
					m_live = true;
					Call("OnEnable");
				}
			}
			else if (m_live)
			{
				m_live = false;
				Call("OnDisable");
			}
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = Find(GetType(), method);
			if (m == null) return;
			try
			{
				object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
				if (r is IEnumerator) StartCoroutine((IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		private static MethodInfo Find(Type type, string method)
		{
			string key = type.FullName + ":" + method;
			MethodInfo m;
			if (!s_methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				s_methods[key] = m;
			}
			return m;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			PlayerLoop.Coroutines.Add(c);
			c.Step();
			return c;
		}

		/** Calls the method after time seconds, then every repeatRate seconds, while the behaviour lives. */
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		private IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in PlayerLoop.Coroutines.ToArray())
				if (c.Owner == this) c.Stop();
		}

		internal override void OnDestroyed()
		{
			if (m_live)
			{
				m_live = false;
				Call("OnDisable");
			}
			if (m_awoken) Call("OnDestroy");
			StopAllCoroutines();
			base.OnDestroyed();
			PlayerLoop.Behaviours.Remove(this);
		}
	}
}
