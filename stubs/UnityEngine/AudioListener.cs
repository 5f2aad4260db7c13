// Stand-in for the Unity engine's AudioListener.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
	}
}
