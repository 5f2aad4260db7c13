// Stand-in for the Unity engine's AsyncOperation: a wait that is done at once.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
	}
}
