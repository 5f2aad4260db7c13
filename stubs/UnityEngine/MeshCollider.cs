// Stand-in for the Unity engine's MeshCollider: hit as its mesh's bounds (see Physics).
namespace UnityEngine
{
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}
}
