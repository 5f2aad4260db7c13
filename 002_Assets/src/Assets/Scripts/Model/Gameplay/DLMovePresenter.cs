/*
 * Presenter for a single on-screen move. It is bound to a model through InitWith and raises
 * PlayerTouchedMove; the enum lists its three screen positions.
 */
using System;
using UnityEngine;

public interface DLMovePresenter : Presenter {
	event EventHandler PlayerTouchedMove;
	
	int GestureLayer{ get; set; }
	
	Transform transform { get; }
	
	DLMovePresenterScreenPosition ScreenPos{ get; }
	
	DLMoveModel MoveModel{ get; }
	DLMoveView MoveView{ get; }
	void UnbindAndDelete();
	void UpdateForTime();
	
	void InitWith(DLMoveModel model);
}

public enum DLMovePresenterScreenPosition{
	ON_DECK, TRANSITIONING_IN, ACTIVE
}
