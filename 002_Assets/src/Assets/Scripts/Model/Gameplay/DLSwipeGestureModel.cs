/*
 * Swipe gesture contract exercised by the swipe tests. The points are set once and deltas are fed
 * in with ApplySwipe; the tests expect InputComplete or a window timeout to raise GestureEnded and
 * deliver the DLResult to the handler.
 */
using System;
using UnityEngine;

public interface DLSwipeGestureModel : Model, DLGestureModel, DLReversableGestureModel {
	event EventHandler GestureEnded;
	
	DLResult Result{ get; }
	
	bool IsScoring{ get; }
	
	DLTimeWindow.State CurState { get; }
	
	void SetResultHandler(DLGestureResultHandlerDelegate d);
	
	DLSwipeGestureModel SetGestureScoreModifier(DLGestureScoreModifier modifier);
	
	float TimeSinceStart{ get; }
	
	DLResult WorkingResult { get; }

    Vector3 EvalFrom { get; }
    Vector3 EvalTo { get; }
	
	void InputComplete();
	void SetEquidistantSwipePoints(Vector3[] swipe);
	void ApplySwipe(Vector3 swipe);
}
