// Stand-in for the Unity engine's YieldInstruction and its waits.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
