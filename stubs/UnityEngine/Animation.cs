// Stand-in for the Unity engine's Animation (with its AnimationState and QueueMode): playing a clip is
// logged; nothing moves.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool Play(string animation) { Debug.Log("Animation.Play " + animation); return true; }

		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			Play(animation);
			return new AnimationState();
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public enum QueueMode
	{
		PlayNow
	}
}
