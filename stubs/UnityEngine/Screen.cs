// Stand-in for the Unity engine's Screen: a fixed portrait phone screen.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}
}
