// Stand-in for the Unity engine's MeshCollider: hit as its object's box (see Physics).
namespace UnityEngine
{
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}
}
