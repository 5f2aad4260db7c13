// Stand-in for the Unity engine's Skybox: holds its material.
namespace UnityEngine
{
	public class Skybox : Behaviour
	{
		public Material material = new Material();
	}
}
