// Stand-in for the Unity engine's LocationServiceStatus.
namespace UnityEngine
{
	public enum LocationServiceStatus
	{
		Stopped, Initializing, Running, Failed
	}
}
