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
			Application.LoadPendingLevel();
		}

		/** Whether a WWW load is still out (loads run in real time). */
		public static bool WaitingOnLoads
		{
			get
			{
				lock (WWW.Live)
				{
					WWW.Live.RemoveAll(w => w.isDone);
					return WWW.Live.Count > 0;
				}
			}
		}

		/** Runs frames for this much game time, then, if a load was out, on until none has been for ten
		 * frames. A frame that leaves a load out waits for it (at most 10 s real time), so that a load takes
		 * the same game time on any machine, however busy. */
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			System.Diagnostics.Stopwatch real = System.Diagnostics.Stopwatch.StartNew();
			int idle = 10;
			for (float t = 0; t < seconds || (idle < 10 && real.ElapsedMilliseconds < 10000); t += deltaTime)
			{
				RunFrame(deltaTime);
				if (WaitingOnLoads)
				{
					idle = 0;
					System.Diagnostics.Stopwatch load = System.Diagnostics.Stopwatch.StartNew();
					while (WaitingOnLoads && load.ElapsedMilliseconds < 10000) System.Threading.Thread.Sleep(1);
				}
				else idle++;
			}
		}

		/** Ends the play mode: every object is destroyed, kept ones too, and no level is pending. */
		public static void Stop()
		{
			foreach (GameObject go in GameObject.All.ToArray()) if (go.transform.parent == null) Object.Destroy(go);
			Coroutines.Clear();
			Application.s_pendingLevel = -1;
			Application.loadedLevel = 0;
		}
	}
}
