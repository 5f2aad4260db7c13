// Stand-in for EZ GUI's UIManager: the input manager; holds its drag threshold.
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public float dragThreshold = 8f;
}
