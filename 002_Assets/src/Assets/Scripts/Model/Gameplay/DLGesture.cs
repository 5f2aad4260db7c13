/*
 * A single live touch gesture: its identity, type, current and delta positions, update and
 * completion events, and layer-masked raycasts.
 */
using UnityEngine;

public interface DLGesture{
	event DLGestureEventHandler GestureUpdated;
	event DLGestureEventHandler GestureComplete;
	
	string GestureId{ get; }
	
	DLGestureType GestureType{ get; }
	
	Vector3 CurrentPos{ get; }
	
	Vector3 DeltaPos{ get; }
	
	RaycastHit[] RaycastAll(int layerMask);
}
