// Stand-in for the Unity engine's Texture: art is a blank placeholder with a size and no pixels.
namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}
}
