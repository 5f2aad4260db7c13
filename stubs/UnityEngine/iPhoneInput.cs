// Stand-in for the Unity engine's iPhoneInput: there is no GPS here, so the last location is none (0, 0).
namespace UnityEngine
{
	public static class iPhoneInput
	{
		public static LocationInfo lastLocation { get { return new LocationInfo(); } }
	}
}
