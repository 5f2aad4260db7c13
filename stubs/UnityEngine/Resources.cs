// Stand-in for the Unity engine's Resources: loads text, textures and audio from a folder
// (Resources.Folder, set by the host) by path without extension; objects added by the host with
// Register (a prefab) come back as they are.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>();

		public static string Folder = Path.Combine(Directory.GetCurrentDirectory(), "Resources");

		/** An asset, not a scene object: a GameObject registered here leaves the scene. */
		public static void Register(string path, Object obj)
		{
			s_registered[path] = obj;
			if (obj is GameObject) GameObject.All.Remove((GameObject)obj);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type type)
		{
			Object o;
			if (s_registered.TryGetValue(path, out o)) return type.IsInstanceOfType(o) ? o : null;
			string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
			{
				o = FromFile(file);
				if (o != null && type.IsInstanceOfType(o)) return o;
			}
			return null;
		}

		internal static Object FromFile(string file)
		{
			byte[] data = File.ReadAllBytes(file);
			string name = Path.GetFileNameWithoutExtension(file);
			Object o;
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".wav": case ".mp3": case ".ogg":
					o = AudioClip.FromBytes(name, data);
					break;
				case ".png": case ".jpg": case ".jpeg":
					Texture2D t = new Texture2D(0, 0);
					t.LoadImage(data);
					o = t;
					break;
				default:
					o = new TextAsset(data);
					break;
			}
			o.name = name;
			return o;
		}

		public static void UnloadUnusedAssets() { }
	}
}
