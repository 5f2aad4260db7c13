// Stand-in for the Unity engine's Mesh: no geometry.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) { }
	}
}
