/// <summary>
/// Source of gesture start and completion events, switched on or off through InputEnabled.
/// </summary>
public interface DLGestureInputArea{
	event DLGestureEventHandler GestureStarted;
	event DLGestureEventHandler GestureCompleted;
	
	bool InputEnabled{ get; set; }
}
