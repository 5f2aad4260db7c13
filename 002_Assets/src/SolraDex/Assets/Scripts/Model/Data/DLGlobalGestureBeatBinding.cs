/// <summary>
/// Places a local beat binding on the global beat line by adding an offset, and records which loop
/// iteration it came from. ToTimeWindow turns it into a timed window for the move.
/// </summary>
public class DLGlobalGestureBeatBinding
{
    DLGestureBeatBinding m_beatBinding;
    float m_globalBeatOff;
    int m_iteration; // starts at zero, can be less than zero to provide backward count

    public DLGlobalGestureBeatBinding(DLGestureBeatBinding beatBinding, float globalBeatOff, int iteration)
    {
        m_beatBinding = beatBinding;
        m_globalBeatOff = globalBeatOff;
        m_iteration = iteration;
    }

    public DLMoveGestureTimeWindow ToTimeWindow(DLBeatTimeModel beatTimeModel)
    {
        // The global perfect beat is turned into a time, and the window length in beats into a
        // duration, both by the beat time model.
        DLTimeWindow tw = new DLTimeWindow().SetTimeWindow(
            beatTimeModel.BeatPerfectTime(GlobalPerfectBeat), beatTimeModel.BeatTimeConversion(m_beatBinding.WindowLenBeats));

        // The final flag is true only for iterations of zero or more, so backward-counted
        // iterations get false.
        return new DLMoveGestureTimeWindow(
            m_beatBinding.GestureIds,
            tw,
            m_iteration, m_beatBinding.IsReverse,
            m_iteration >= 0);
    }

    public float LocalStartBeat
    {
        get { return m_beatBinding.StartBeat; }
    }

    public float GlobalPerfectBeat
    {
        // For example, perfect beat 3 with offset 16 gives 19. GlobalStartBeat applies the same
        // offset to the centered start.
        get { return m_beatBinding.PerfectBeat + m_globalBeatOff; }
    }

    public float GlobalStartBeat
    {
        get { return LocalStartBeat + m_globalBeatOff; }
    }

    public int Iteration
    {
        get { return m_iteration; }
    }

    public override string ToString()
    {
        return GetType() + "[binding=" + m_beatBinding + ", gPerfect=" + GlobalPerfectBeat + ", itr=" + Iteration + "]";
    }
}
