using System;

public class DLMoveGestureTimeWindow
{
    public static readonly Comparison<DLMoveGestureTimeWindow> SORT_BY_START_TIME =
        (a, b) => a.TimeWindow.StartTime.CompareTo(b.TimeWindow.StartTime);

    int[] m_gestureIds;
    DLTimeWindow m_timeWindow;
    int m_iteration;
    bool m_isReverse;
    bool m_acceptsInput;

    public DLMoveGestureTimeWindow(int[] gestureIds, DLTimeWindow timeWindow, int iteration, bool isReverse, bool acceptsInput)
    {
        m_gestureIds = gestureIds;
        m_timeWindow = timeWindow;
        m_iteration = iteration;
        m_isReverse = isReverse;
        m_acceptsInput = acceptsInput;
    }

    public int[] GestureIds
    {
        get { return m_gestureIds; }
    }

    public DLTimeWindow TimeWindow
    {
        get { return m_timeWindow; }
    }

    public int Iteration
    {
        get { return m_iteration; }
    }

    public bool IsReverse
    {
        get { return m_isReverse; }
    }

    public bool AcceptsInput
    {
        get { return m_acceptsInput; }
    }
}
