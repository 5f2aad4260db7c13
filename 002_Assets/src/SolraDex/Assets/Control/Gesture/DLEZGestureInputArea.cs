using System.Collections.Generic;
using UnityEngine;

public class DLEZGestureInputArea : MonoBehaviour, IUIObject, DLGestureInputArea
{
    Dictionary<int, DLEZGesture> m_gestures = new Dictionary<int, DLEZGesture>();

    public event DLGestureEventHandler GestureStarted;

    public event DLGestureEventHandler GestureCompleted;

    public bool InputEnabled
    {
        get;
        set;
    }

    public void OnInput(ref POINTER_INFO ptr)
    {
        if (!InputEnabled)
        {
            m_gestures.Clear();
            return;
        }

        DLEZGesture gesture;
        if (!m_gestures.TryGetValue(ptr.actionID, out gesture))
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
            {
                gesture = new DLEZGesture(ref ptr);
                m_gestures[ptr.actionID] = gesture;
                if (GestureStarted != null)
                {
                    GestureStarted(this, new DLGestureEventArgs(gesture));
                }
            }
            return;
        }

        bool completed = ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF;
        if (completed)
        {
            m_gestures.Remove(ptr.actionID);
        }
        gesture.UpdatePointer(ref ptr);
        if (completed && GestureCompleted != null)
        {
            GestureCompleted(this, new DLGestureEventArgs(gesture));
        }
    }
}
