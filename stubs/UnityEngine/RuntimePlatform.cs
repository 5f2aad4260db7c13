// Stand-in for the Unity engine's RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android, LinuxEditor
	}
}
