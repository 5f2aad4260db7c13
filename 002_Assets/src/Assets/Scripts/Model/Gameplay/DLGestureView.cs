/*
 * Scene view of a single gesture, linked to its presenter, with create and delete hooks.
 */
using UnityEngine;

public interface DLGestureView : View{
	Transform transform{ get; }
	
	DLGesturePresenter GesturePresenter{ get; }
	
	void InitGestureView();
	
	void DeleteGestureView();
}
