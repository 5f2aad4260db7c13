// Stand-in for the Unity engine's AssetBundle: a downloaded bundle. Bundles are blank placeholders
// (the bundled art can't be loaded here): Build, set by the host (the editor's part: what a bundle
// holds), makes the main asset from the bundle's bytes; without it the main asset is the bytes as a
// TextAsset. A GameObject main asset is an asset, not a scene object.
using System;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public static Func<byte[], Object> Build;

		private Object m_mainAsset;

		public Object mainAsset
		{
			get { return m_mainAsset; }
			internal set
			{
				m_mainAsset = value;
				if (value is GameObject) GameObject.All.Remove((GameObject)value);
			}
		}

		public void Unload(bool unloadAllLoadedObjects) { m_mainAsset = null; }
	}
}
