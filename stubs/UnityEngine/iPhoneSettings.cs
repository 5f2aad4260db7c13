// Stand-in for the Unity engine's iPhoneSettings location service. The device's position is a setting
// of the host (Location); once started, the service runs with it, or, with none, stays initializing
// as a GPS without a fix does.
namespace UnityEngine
{
	public static class iPhoneSettings
	{
		private static LocationServiceStatus s_status = LocationServiceStatus.Stopped;

		public static LocationInfo? Location;

		public static LocationServiceStatus locationServiceStatus { get { return s_status; } }

		public static void StartLocationServiceUpdates()
		{
			s_status = Location.HasValue ? LocationServiceStatus.Running : LocationServiceStatus.Initializing;
		}

		public static void StopLocationServiceUpdates() { s_status = LocationServiceStatus.Stopped; }
	}
}
