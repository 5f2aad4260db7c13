/*
 * Event data that carries the gesture that raised the event, fixed at construction.
 */
using System;

public class DLGestureEventArgs : EventArgs
{

    DLGesture m_gesture;

    public DLGestureEventArgs(DLGesture g)
    {
        m_gesture = g;
    }

    public DLGesture Gesture
    {
        get
        {
            return m_gesture;
        }
    }
}
