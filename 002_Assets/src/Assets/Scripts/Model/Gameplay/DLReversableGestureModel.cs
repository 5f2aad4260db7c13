/*
 * Gesture model that can be flipped through IsInReverse, which the presenter test alternates.
 */
using UnityEngine;

public interface DLReversableGestureModel : Model, DLGestureModel {
	bool IsInReverse{ get; set; }
}
