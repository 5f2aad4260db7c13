// Stand-in for the Unity engine's RaycastHit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
		public float distance;
	}
}
