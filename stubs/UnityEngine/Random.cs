// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		public static float value { get { return (float)s_random.NextDouble(); } }

		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
	}
}
