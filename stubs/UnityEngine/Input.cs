// Stand-in for the Unity engine's Input (with its KeyCode): there is no keyboard, so no key is ever up.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return false; }
	}

	public enum KeyCode
	{
		E,
		F,
		K,
		S
	}
}
