// Stand-in for the Unity engine's CombineInstance.
namespace UnityEngine
{
	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}
}
