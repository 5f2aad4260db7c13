// Stand-in for the Unity engine's MissingComponentException.
namespace UnityEngine
{
	public class MissingComponentException : System.Exception
	{
		public MissingComponentException(string message) : base(message) { }
	}
}
