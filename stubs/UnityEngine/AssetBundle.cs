// Stand-in for the Unity engine's AssetBundle: a downloaded bundle whose main asset is the bytes as a
// TextAsset (the bundled art can't be loaded here).
namespace UnityEngine
{
	public class AssetBundle : Object
	{
		public Object mainAsset { get; internal set; }

		public void Unload(bool unloadAllLoadedObjects) { mainAsset = null; }
	}
}
