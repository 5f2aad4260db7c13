using UnityEngine;
/**
 * Forklift around to find the active gesture in this move for input
 * logic.
 */
public interface DLMoveView : Activatable{
	Transform transform{ get; }
	
	DLMovePresenter MovePresenter{ get; }
	
	DLGestureInputArea GestureInputArea{ get; }
	
	DLDanceBoardGrid DanceBoardGrid{ get; }
	
	DLGestureView[] Gestures{ get; }
	
	DLBeatText MoveLabel{ get; }
	
	DLBeatText CountdownLabel{ get; }
}
