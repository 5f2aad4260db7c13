// Stand-in for the Unity engine's NetworkReachability.
namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork
	}
}
