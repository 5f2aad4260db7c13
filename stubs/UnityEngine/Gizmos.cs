// Stand-in for the Unity engine's Gizmos: the editor's scene-view drawing; nothing is drawn here.
namespace UnityEngine
{
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to) { }

		public static void DrawSphere(Vector3 center, float radius) { }

		public static void DrawCube(Vector3 center, Vector3 size) { }
	}
}
