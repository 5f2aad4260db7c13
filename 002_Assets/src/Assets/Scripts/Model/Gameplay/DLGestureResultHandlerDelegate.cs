/// <summary>
/// Receives a gesture's DLResult together with its gesture id and move iteration.
/// </summary>
public delegate void DLGestureResultHandlerDelegate(int gestureId, int moveItr, DLResult result);
