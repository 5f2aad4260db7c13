using UnityEngine;

public class AdjustCameraSizeForAspectRatio : MonoBehaviour
{
    /////////////////////////////
    // Public Fields
    /////////////////////////////

    public float m_DefaultSize; // the camera size used if the screen aspect is same as m_DefaultAspect
    /// <summary>
    /// Width over height, e.g. 1.5 for 480x320.
    /// </summary>
    public float m_DefaultAspect; // original screen aspect ratio

    /////////////////////////////
    // Private Methods
    /////////////////////////////

    // Use this for initialization
    void Start()
    {
        // Calculate the scale that we need to multipy to m_DefaultSize to
        // make the camera ortho size larger as needed so that we can see the
        // same amount of space on any aspect ratio
        float kAspectSizeScale = (m_DefaultAspect / ((float)Screen.width / (float)Screen.height));

        // don't zoom in
        if (kAspectSizeScale < 1.0f)
        {
            // Example: default aspect 1.5 on a 4:3 screen (1.333) gives scale 1.125, so the size
            // grows 12.5%. Wider screens clamp to 1 and keep m_DefaultSize.
            kAspectSizeScale = 1.0f;
        }

        // set the camera ortho size now
        float newOrtho = m_DefaultSize * kAspectSizeScale;
        camera.orthographicSize = newOrtho;
    }
}
