using UnityEngine;

/**
 * A window of time around a perfect time: [perfect - len/2, perfect + len/2].
 */
public class DLTimeWindow {
	public enum State {
		BEFORE, DURING, AFTER
	}

	private float m_perfectTime;
	private float m_windowLen;
	private float m_time;
	private State m_state = State.BEFORE;

	public DLTimeWindow SetTimeWindow(float perfectTime, float windowLen) {
		m_perfectTime = perfectTime;
		m_windowLen = windowLen;
		m_state = State.BEFORE;
		return this;
	}

	public State UpdateTime(float time) {
		m_time = time;
		m_state = time < StartTime ? State.BEFORE : (time > EndTime ? State.AFTER : State.DURING);
		return m_state;
	}

	public State CurState { get { return m_state; } }

	public float PerfectTime { get { return m_perfectTime; } }

	public float WindowLen { get { return m_windowLen; } }

	public float StartTime { get { return m_perfectTime - m_windowLen / 2f; } }

	public float EndTime { get { return m_perfectTime + m_windowLen / 2f; } }

	// 0 at the perfect time, 1 at the window's edges and outside it
	public float PctOff { get { return Mathf.Clamp01(Mathf.Abs(m_time - m_perfectTime) / (m_windowLen / 2f)); } }

	// 0 at the window's start, 1 at its end
	public float PctComplete { get { return Mathf.Clamp01(TimeSinceStart / m_windowLen); } }

	public float TimeSinceStart { get { return m_time - StartTime; } }
}
