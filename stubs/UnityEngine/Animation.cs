// Stand-in for the Unity engine's Animation: playing a clip is logged; nothing moves.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public bool Play(string animation) { Debug.Log("Animation.Play " + animation); return true; }
	}
}
