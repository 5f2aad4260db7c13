using UnityEngine;

/**
 * Turns the play time into beats. Beat 1 is perfect at the first beat's offset; a beat lasts
 * from half a beat before its perfect time to half a beat after.
 */
public class DLBeatTimeModel {
	private DLTimeProvider m_timeProvider;
	private float m_bpm;
	private float m_firstBeatOff;

	public DLBeatTimeModel(DLTimeProvider timeProvider, float bpm, float firstBeatOff) {
		m_timeProvider = timeProvider;
		m_bpm = bpm;
		m_firstBeatOff = firstBeatOff;
	}

	public float BPM { get { return m_bpm; } }

	public float BeatLenSecs { get { return 60f / m_bpm; } }

	public float PlayTime { get { return m_timeProvider.PlayTime; } }

	public int CurBeat { get { return Mathf.FloorToInt((PlayTime - m_firstBeatOff) / BeatLenSecs + 0.5f) + 1; } }

	public float BeatPerfectTime(float beat) { return m_firstBeatOff + (beat - 1) * BeatLenSecs; }

	public float BeatStartTime(float beat) { return BeatPerfectTime(beat) - BeatLenSecs / 2f; }

	public float BeatEndTime(float beat) { return BeatPerfectTime(beat) + BeatLenSecs / 2f; }

	public float BeatTimeConversion(float beats) { return beats * BeatLenSecs; }

	// -1 half a beat before the current beat's perfect time, 0 on it, 1 half a beat after
	public float NonAbsBeatPctOff { get { return (PlayTime - BeatPerfectTime(CurBeat)) / (BeatLenSecs / 2f); } }

	public float BeatPctOff { get { return Mathf.Abs(NonAbsBeatPctOff); } }

	public float TimeToNextBeatSecs { get { return BeatPerfectTime(CurBeat + 1) - PlayTime; } }
}
