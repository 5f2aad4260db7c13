/*
 * Follows one pointer as a gesture. The constructor stores the pointer, turns its screen position
 * into a world point with z set to zero, and starts the gesture as a tap. Each UpdatePointer call
 * replaces the stored pointer and works out how far it moved since the last call. It then raises
 * GestureComplete on tap, release or release-off events, or GestureUpdated for any other event.
 * RaycastAll casts along the latest pointer's ray and depth.
 */
using UnityEngine;

public class DLEZGesture : DLGesture
{

    POINTER_INFO m_ptr;
    string m_gestureId;

    Vector3 m_curPos;
    Vector3 m_deltaPos;

    DLGestureType m_gestureType;

    public DLEZGesture(ref POINTER_INFO initialPtr)
    {
        m_ptr = initialPtr;
        m_gestureId = initialPtr.actionID.ToString();
        m_curPos = StoW(m_ptr.devicePos);
        m_gestureType = DLGestureType.TAP;
    }

    public event DLGestureEventHandler GestureUpdated;

    public event DLGestureEventHandler GestureComplete;

    public string GestureId
    {
        get { return m_gestureId; }
    }

    public void UpdatePointer(ref POINTER_INFO ptr)
    {
        m_ptr = ptr;
        Vector3 pos = StoW(ptr.devicePos);
        m_deltaPos = pos - m_curPos;
        m_curPos = pos;

        // Any nonzero movement turns the gesture into a swipe, and no later call sets it back to
        // TAP, even if the pointer stops.
        if (m_deltaPos.sqrMagnitude > 0f)
        {
            m_gestureType = DLGestureType.SWIPE;
        }

        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE ||
            ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
        {

            OnGestureComplete();

        }
        else
        {

            OnGestureUpdated();

        }
    }

    public RaycastHit[] RaycastAll(int layerMask)
    {
        return Physics.RaycastAll(m_ptr.ray, m_ptr.rayDepth, layerMask);
    }

    public DLGestureType GestureType
    {
        get { return m_gestureType; }
    }

    public Vector3 CurrentPos
    {
        get { return m_curPos; }
    }

    public Vector3 DeltaPos
    {
        get { return m_deltaPos; }
    }

    protected void OnGestureUpdated()
    {
        if (GestureUpdated != null)
        {
            GestureUpdated(this, new DLGestureEventArgs(this));
        }
    }

    protected void OnGestureComplete()
    {
        if (GestureComplete != null)
        {
            GestureComplete(this, new DLGestureEventArgs(this));
        }
    }


    /// <summary>
    /// Uses the camera of the pointer held in m_ptr, so callers assign m_ptr before converting.
    /// Setting z to zero keeps positions and deltas in the screen plane.
    /// </summary>
    Vector3 StoW(Vector3 s)
    {
        Vector3 w = m_ptr.camera.ScreenToWorldPoint(s);
        w.z = 0f;
        return w;
    }

}
