// Stand-in for the Unity engine's Debug: writes to the console (standard error).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write("warning: ", message); }
		public static void LogError(object message) { Write("error: ", message); }
		public static void LogException(Exception e) { Write("exception: ", e); }
		public static void DrawLine(Vector3 start, Vector3 end) { }

		private static void Write(string level, object message)
		{
			Console.Error.WriteLine("[log] " + level + message);
		}
	}
}
