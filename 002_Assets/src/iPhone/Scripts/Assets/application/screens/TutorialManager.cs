using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static string FIRST_RUN_TUTORIAL = "FirstRunTutorial";

    void Start()
    {
        // let's disable movie playback for simulator testing, so we don't have to get past tutorials
        if (!Application.isEditor)
        {
            // GetInt returns 0 for a missing key, so a fresh install takes the first-run branch.
            if (PlayerPrefs.GetInt(FIRST_RUN_TUTORIAL) != 1)
            {
                PlayerPrefs.SetInt(FIRST_RUN_TUTORIAL, 1);
                // The first viewing hides controls so it can't be skipped; later runs allow cancel
                // on touch.
                iPhoneUtils.PlayMovie( "Tutorial.mp4", Color.black, iPhoneMovieControlMode.Hidden, iPhoneMovieScalingMode.Fill );
            }
            else
            {
                iPhoneUtils.PlayMovie( "Tutorial.mp4", Color.black, iPhoneMovieControlMode.CancelOnTouch, iPhoneMovieScalingMode.Fill );
            }
        }
        else
        {
            PlayerPrefs.SetInt(FIRST_RUN_TUTORIAL, 1);
        }
    }

    private int m_afterMovieFrames = 0;

    /// <summary>
    /// With post-increment, counter values 0, 1 and 2 fail, so the menu is requested from the
    /// fourth Update on.
    /// </summary>
    void Update()
    {
        // the movie plays even in the simulator, so let's jettison out of it
        if (m_afterMovieFrames++ >= 3)
        {
            ServiceLocator.Get.GetService<AppController>().GoToPlace(MainMenuScreen.PLACE);
        }
    }
}
