/// <summary>
/// Says when one or more gesture ids should be performed, measured in beats: a perfect beat with a
/// window of given length centered on it. A reverse flag is set fluently through InReverse.
/// </summary>
public class DLGestureBeatBinding
{

    int[] m_gestureIds;
    bool m_reverse;
    float m_perfectBeat;
    float m_windowLenBeats;

    public DLGestureBeatBinding(int gestureId, float perfectBeat, float windowLenBeats)
        : this(new int[] { gestureId }, perfectBeat, windowLenBeats)
    {
    }

    public DLGestureBeatBinding(int[] gestureIds, float perfectBeat, float windowLenBeats)
    {
        m_gestureIds = gestureIds;
        m_perfectBeat = perfectBeat;
        m_windowLenBeats = windowLenBeats;
    }

    /// <summary>
    /// sets whether to expect the gesture in reverse
    /// </summary>
    public DLGestureBeatBinding InReverse(bool tf)
    {
        m_reverse = tf;
        return this;
    }

    public int[] GestureIds
    {
        get { return m_gestureIds; }
    }

    public float StartBeat
    {
        // The window is centered on the perfect beat. For example, perfect beat 8 with length 2
        // gives start beat 7.
        get { return m_perfectBeat - m_windowLenBeats / 2f; }
    }

    public float PerfectBeat
    {
        get { return m_perfectBeat; }
    }

    public float WindowLenBeats
    {
        get { return m_windowLenBeats; }
    }

    public bool IsReverse
    {
        get { return m_reverse; }
    }


    public override string ToString()
    {
        // Prints only the first gesture id. An empty id array throws here.
        return GetType() + "[gix=" +
            m_gestureIds[0] + ", perfectBeat=" + m_perfectBeat + ", len=" + m_windowLenBeats + "]";
    }
}
