/// <summary>
/// Callback signature for gesture start, update and completion events.
/// </summary>
public delegate void DLGestureEventHandler(object sender, DLGestureEventArgs args);
