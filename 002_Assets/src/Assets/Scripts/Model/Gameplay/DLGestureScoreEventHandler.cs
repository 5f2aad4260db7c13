/// <summary>
/// Event signature used by DLMoveModel.GestureScoreAdded for gesture score notifications.
/// </summary>
public delegate void DLGestureScoreEventHandler(object sender, DLGestureScoreEventArgs args);
