// Stand-in for EZ GUI's POINTER_INFO: what a pointer (touch) did, passed to a control's OnInput.
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		PRESS,
		RELEASE,
		TAP,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
	public int actionID;
	public Vector3 devicePos;
	public Camera camera;
	public Ray ray;
	public float rayDepth;
}
