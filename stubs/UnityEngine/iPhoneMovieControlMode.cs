// Stand-in for the Unity engine's iPhoneMovieControlMode.
namespace UnityEngine
{
	public enum iPhoneMovieControlMode
	{
		CancelOnTouch, Hidden
	}
}
