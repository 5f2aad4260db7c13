// Stand-in for the Unity engine's Mesh: no geometry but its bounds. A combined mesh is bounded by a unit
// square (a sprite's quad) at each of the combined instances' places.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Bounds bounds;

		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			if (combine.Length == 0) return;
			Vector3 min = combine[0].transform.MultiplyPoint(Vector3.zero), max = min;
			foreach (CombineInstance ci in combine)
			{
				Vector3 p = ci.transform.MultiplyPoint(Vector3.zero);
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			bounds = new Bounds((min + max) * 0.5f, max - min + Vector3.one);
		}
	}
}
