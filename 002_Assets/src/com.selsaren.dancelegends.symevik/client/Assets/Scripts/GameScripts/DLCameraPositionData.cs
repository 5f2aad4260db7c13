/*
 * Inspector-set pair of transforms for one camera position: the target pose, and an optional
 * starting pose for animated transitions into it.
 */
using UnityEngine;

public class DLCameraPositionData : MonoBehaviour
{
    public Transform m_cameraTransform;
    public Transform m_cameraTransitionFrom;

    public Transform CameraTransform
    {
        get
        {
            return m_cameraTransform;
        }
    }
    public Transform CameraTransitionFrom
    {
        get
        {
            return m_cameraTransitionFrom;
        }
    }
}
