// Stand-in for the Unity engine's Camera: holds its settings; nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}
}
