// Stand-in for the Unity engine's BoxCollider: a box of its size (scaled by its object) around its object.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}
}
