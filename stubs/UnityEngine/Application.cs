// Stand-in for the Unity engine's Application. A desktop run of a Unity game is the editor's play
// mode, so isEditor is true. Data paths are folders under RunFolder; LoadLevel hands the scene
// index to the loader the host sets.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		private static string s_runFolder = Path.Combine(Directory.GetCurrentDirectory(), "run");

		public static Action<int> SceneLoader;

		public static string RunFolder
		{
			get { return s_runFolder; }
			set { s_runFolder = value; }
		}

		public static bool isEditor { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxEditor; } }
		public static bool runInBackground { get; set; }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int loadedLevel { get; internal set; }

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }

		private static string Folder(string name)
		{
			string p = Path.Combine(s_runFolder, name);
			Directory.CreateDirectory(p);
			return p;
		}

		internal static int s_pendingLevel = -1;

		/** As in Unity, the level loads at the end of the frame: the scene left is unloaded, then the
		 * host's SceneLoader builds the new one. */
		public static void LoadLevel(int index)
		{
			s_pendingLevel = index;
		}

		/** A level by its name in the build settings: the host names none of its scenes, so, as Unity does
		 * for a name the build settings don't list, nothing loads and the error is logged. */
		public static void LoadLevel(string name)
		{
			Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		internal static void LoadPendingLevel()
		{
			int index = s_pendingLevel;
			if (index < 0) return;
			s_pendingLevel = -1;
			loadedLevel = index;
			EditorWiring.UnloadScene();
			if (SceneLoader != null) SceneLoader(index);
		}

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

		public static void Quit() { Debug.Log("Application.Quit"); }
	}
}
