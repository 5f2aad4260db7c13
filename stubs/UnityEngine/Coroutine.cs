// Stand-in for the Unity engine's Coroutine: an IEnumerator stepped once a frame until it ends,
// waiting on what it yields (null, WaitForSeconds, WaitForEndOfFrame, a WWW or another Coroutine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		private readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		private object m_waitFor;
		private float m_resumeAt;
		private int m_stepFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Owner = owner;
			m_stack.Push(routine);
		}

		internal MonoBehaviour Owner { get; private set; }

		internal bool Done { get { return m_stack.Count == 0; } }

		internal void Stop() { m_stack.Clear(); }

		internal bool Ready
		{
			get
			{
				if (m_stepFrame == Time.frameCount) return false;
				if (m_waitFor is WaitForSeconds) return Time.time >= m_resumeAt;
				if (m_waitFor is WWW) return ((WWW)m_waitFor).isDone;
				if (m_waitFor is Coroutine) return ((Coroutine)m_waitFor).Done;
				if (m_waitFor is AsyncOperation) return ((AsyncOperation)m_waitFor).isDone;
				return true;
			}
		}

		internal void Step()
		{
			m_stepFrame = Time.frameCount;
			while (m_stack.Count > 0)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
					m_stack.Clear();
					return;
				}
				if (m_stack.Count == 0) return; // stopped by its own step
				if (!more)
				{
					m_stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					m_stack.Push((IEnumerator)y);
					continue;
				}
				m_waitFor = y;
				if (y is WaitForSeconds) m_resumeAt = Time.time + ((WaitForSeconds)y).Seconds;
				if (y is Coroutine && ((Coroutine)y).Done) continue;
				return;
			}
		}
	}
}
