/*
 * Exposes the avatar camera and the transform holding the closeup pose that the customization
 * presenter moves that camera to.
 */
using UnityEngine;

public class DLCyneVikCustomizationView : SongMgmtScreenViewBase
{    
    public Camera m_avatarCamera;
    public Transform m_cameraCloseupTransform;

    #region Accessors
    public Camera AvatarCamera
    {
        get
        {
            return m_avatarCamera;
        }
    }

    public Transform CameraCloseupTransform
    {
        get
        {
            return m_cameraCloseupTransform;
        }
    }
    #endregion
}
