// Stand-in for the Unity engine's WaitForSeconds: a coroutine resumes after this much game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds) { Seconds = seconds; }
	}
}
