/*
 * Reports the GUI camera's view size in world units. For example, orthographicSize 5 and aspect
 * 1.5 give height 10 and width 15.
 */
using UnityEngine;

public class ScreenModel
    : MonoBehaviour,
      Model
{
    public float ScreenHeight
    {
        get { return m_guiCamera.orthographicSize * 2.0f; }
    }

    public float ScreenWidth
    {
        get { return ScreenHeight * m_guiCamera.aspect; }
    }

    public Camera m_guiCamera;
}
