// Stand-in for the PlayHaven SDK's notifier view (the badge showing a placement's count): nothing is
// drawn; clearing it is logged.
public class PlayHavenNotifierView : UnityEngine.MonoBehaviour
{
	public void Clear() { UnityEngine.Debug.Log("PlayHavenNotifierView.Clear"); }
}
