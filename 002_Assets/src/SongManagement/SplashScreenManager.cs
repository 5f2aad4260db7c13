/*
 * Plays the intro movie full screen on black, with controls hidden, only outside the editor.
 * Update counts frames.
 */
using UnityEngine;

public class SplashScreenManager : MonoBehaviour
{
    private int m_afterMovieFrames = 0;

    public void Play()
    {
        if (!Application.isEditor)
        {
            iPhoneUtils.PlayMovie( "Intro.mp4", Color.black,
                iPhoneMovieControlMode.Hidden,
                iPhoneMovieScalingMode.Fill );
        }
    }

    void Update()
    {
        if(m_afterMovieFrames++ < 3 && Application.isEditor)
        {
        }
    }
}
