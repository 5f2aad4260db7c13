/*
 * A presenter state with enter, per-update and exit steps.
 */
using UnityEngine;

public interface DLKickItUpPresenterState{
	
	void EnterState();
	
	void UpdateForTime();
	
	void ExitState();
}
