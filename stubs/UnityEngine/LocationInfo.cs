// Stand-in for the Unity engine's LocationInfo: a location fix from the device's GPS.
namespace UnityEngine
{
	public struct LocationInfo
	{
		public float latitude;
		public float longitude;
	}
}
