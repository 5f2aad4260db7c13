// Stand-in for the Unity engine's iPhoneMovieControlMode.
namespace UnityEngine
{
	public enum iPhoneMovieControlMode
	{
		Full, Minimal, CancelOnTouch, Hidden
	}
}
