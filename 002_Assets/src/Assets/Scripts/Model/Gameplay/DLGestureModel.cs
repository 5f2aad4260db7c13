public interface DLGestureModel : Model {
	
	void UpdateForTime(float time);
	
	void SetGestureWindow(float perfectTime, float windowLen, int moveItr, bool windowAcceptsInput);
	
	float CurPctComplete{ get; }
	
	float CurPctOff { get; }
	
	// Does this gesture accept input (ex don't evaluate during pause)?
	bool IsAcceptingInput{ get; }
	
	DLGestureType GestureType { get; }
}
