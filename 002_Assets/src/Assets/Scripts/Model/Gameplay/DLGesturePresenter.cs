/*
 * Presenter for a single gesture on a layer; it receives raw gesture input and redraws from its
 * DLGestureModel.
 */
using UnityEngine;

public interface DLGesturePresenter : Presenter {
	
	int GestureLayer{ get; set; }
	
	Transform transform { get; }
	
    void UpdateDisplay();
    void SetDefaultColor();
    void SetBaseColor(Color c);
    
    void OnGestureInput(DLGesture gesture);
    
    DLGestureModel GestureModel { get; }
}
