// Stand-in for the Unity engine's iPhoneInput: the last location is the host's setting
// (iPhoneSettings.Location), none (0, 0) without one.
namespace UnityEngine
{
	public static class iPhoneInput
	{
		public static LocationInfo lastLocation { get { return iPhoneSettings.Location ?? new LocationInfo(); } }
	}
}
