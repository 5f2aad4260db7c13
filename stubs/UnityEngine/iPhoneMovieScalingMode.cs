// Stand-in for the Unity engine's iPhoneMovieScalingMode.
namespace UnityEngine
{
	public enum iPhoneMovieScalingMode
	{
		Fill
	}
}
