// Stand-in for the Unity engine's SystemInfo: describes this machine. Each run folder is a device: its
// unique identifier is made on first use and kept in the run folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Desktop"; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }

		public static string deviceUniqueIdentifier
		{
			get
			{
				Directory.CreateDirectory(Application.RunFolder);
				string file = Path.Combine(Application.RunFolder, "device-id");
				if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(file);
			}
		}
	}
}
