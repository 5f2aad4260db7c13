/*
 * Moves a gameplay camera between preset positions held in an inspector array, either snapping it
 * straight to a position's transform or animating it there with an EZ transition. GoToPos is the
 * snapping shortcut for TransitionToPos, and both share m_curPos, which records the last accepted
 * index so that asking again for the same index does nothing. An animated move runs from the
 * position's transition-from transform to its target, easing translation and rotation together
 * over the same duration.
 */
using UnityEngine;
using System.Collections.Generic;

public class DLCameraController : MonoBehaviour
{
    public Camera m_gamePlayCamera;
    public DLCameraPositionData[] m_cameraPositions;
    public float m_defaultTransitionDuration = 0.5f;
    private Dictionary<string, EZTransition> m_cameraTransitionsByName = new Dictionary<string, EZTransition>();
    /// <summary>
    /// -1 matches no array index, so the first request for any valid position is always applied.
    /// </summary>
    private int m_curPos = -1;

    public void GoToPos(int positionIx)
    {
        TransitionToPos(positionIx, true);
    }

    public int CurPos
    {
        get
        {
            return m_curPos;
        }
    }

    public void TransitionToPos(int positionIx, bool skipTransition)
    {
        // This check comes before the bounds check, so repeating a request never restarts a
        // running transition or snaps the camera again.
        if (m_curPos == positionIx)
        {
            // nothing to do
            return;
        }

        if (positionIx < 0 || positionIx >= m_cameraPositions.Length)
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::GoToPos position index out of bounds " + positionIx);
            return;
        }
        var position = m_cameraPositions[positionIx];

        if (position == null)
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::TransitionCamera no data for requested position " + positionIx);
            return;
        }

        // Recorded before the camera moves, so CurPos reports the target at once, even while a
        // transition is still running.
        m_curPos = positionIx;

        // A position without a transition-from transform can only be snapped to.
        if (skipTransition || position.CameraTransitionFrom == null)
        {
            // directly position it
            m_gamePlayCamera.transform.position = position.CameraTransform.position;
            m_gamePlayCamera.transform.rotation = position.CameraTransform.rotation;
            return;
        }

        // init transition
        var camTrans = new EZTransition("transition-camera-to");
        camTrans.MainSubject = m_gamePlayCamera.gameObject;

        // position from CameraTransitionFrom to CameraTransform
        var posParams = camTrans.AddElement(EZAnimation.ANIM_TYPE.Translate);
        posParams.mode = EZAnimation.ANIM_MODE.FromTo;
        // The animation starts from the transition-from transform rather than from wherever the
        // camera currently sits.
        posParams.vec = position.CameraTransitionFrom.position;
        posParams.vec2 = position.CameraTransform.position;
        posParams.easing = EZAnimation.EASING_TYPE.SinusoidalInOut;
        posParams.duration = m_defaultTransitionDuration;

        // rotate
        var rotParams = camTrans.AddElement(EZAnimation.ANIM_TYPE.Rotate);
        rotParams.mode = EZAnimation.ANIM_MODE.FromTo;
        rotParams.vec = position.CameraTransitionFrom.eulerAngles;
        rotParams.vec2 = position.CameraTransform.eulerAngles;
        rotParams.easing = EZAnimation.EASING_TYPE.SinusoidalInOut;
        rotParams.duration = m_defaultTransitionDuration;

        // start the transition
        camTrans.Start();
    }
}
