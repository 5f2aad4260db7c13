// Stand-in for the Unity engine's iPhoneSettings location service: this machine has no GPS, so
// once started the service has failed.
namespace UnityEngine
{
	public static class iPhoneSettings
	{
		private static LocationServiceStatus s_status = LocationServiceStatus.Stopped;

		public static LocationServiceStatus locationServiceStatus { get { return s_status; } }

		public static void StartLocationServiceUpdates() { s_status = LocationServiceStatus.Failed; }

		public static void StopLocationServiceUpdates() { s_status = LocationServiceStatus.Stopped; }
	}
}
