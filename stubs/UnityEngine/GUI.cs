// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn and no button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static int depth { get; set; }

		public static bool Button(Rect position, string text) { return false; }

		public static void DrawTexture(Rect position, Texture image) { }
	}
}
