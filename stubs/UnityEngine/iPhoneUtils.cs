// Stand-in for the Unity engine's iPhoneUtils: a movie can't be shown here, so playing one is logged.
namespace UnityEngine
{
	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
		{
			Debug.Log("iPhoneUtils.PlayMovie " + path);
		}
	}
}
