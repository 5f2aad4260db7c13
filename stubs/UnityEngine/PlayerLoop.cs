// Stand-in for the Unity engine's frame loop: the host calls RunFrame to advance time, start and
// update the live behaviours and step their coroutines.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

		public static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (MonoBehaviour mb in Behaviours.ToArray())
			{
				if (mb.IsRunning && !mb.m_started)
				{
					mb.m_started = true;
					mb.Call("Start");
				}
			}
			foreach (MonoBehaviour mb in Behaviours.ToArray()) if (mb.IsRunning) mb.Call("Update");
			foreach (Coroutine c in Coroutines.ToArray())
			{
				if (!c.Done && c.Owner.IsRunning && c.Ready) c.Step();
			}
			Coroutines.RemoveAll(c => c.Done || c.Owner.m_destroyed);
			foreach (MonoBehaviour mb in Behaviours.ToArray()) if (mb.IsRunning) mb.Call("LateUpdate");
		}

		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			for (float t = 0; t < seconds; t += deltaTime) RunFrame(deltaTime);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours.ToArray()) if (mb.IsRunning) mb.Call("OnApplicationPause", paused);
		}
	}
}
