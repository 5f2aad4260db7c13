// Stand-in for the Unity engine's Light: holds its settings.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public Color color = Color.white;
	}
}
